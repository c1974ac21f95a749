/*
 * Launches WxLogger.exe through the shell, passing either the command-line arguments joined
 * together or a mode word chosen from this executable's own file name. Only in the Service case
 * does it wait for the logger to exit; if starting throws, it prints an error and pauses before
 * returning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace StartupHelper {

  class Program {
    [STAThread]
    static void Main(string[] args) {

      bool bWait = false;
      Process pr = new Process();

      pr.StartInfo.FileName = "WxLogger.exe";
      pr.StartInfo.UseShellExecute = true;

      if ((args != null) && (args.Length > 0)) {
        string sArgs = "";
        foreach (string sArg in args) {
          // Arguments are joined with no separator, so "a" and "b" become "ab".
          sArgs += sArg;
        }
        pr.StartInfo.Arguments = sArgs;

      } else {
        string sFile = Assembly.GetExecutingAssembly().Location;
        string sName = Path.GetFileNameWithoutExtension(sFile);
        // The case-insensitive match on the name without extension means "wxclient.exe" selects
        // Client; any other name leaves Arguments empty.
        if (String.Compare(sName, "WxClient", true, CultureInfo.InvariantCulture) == 0) {
          pr.StartInfo.Arguments = "Client";
        } else if (String.Compare(sName, "WxServer", true, CultureInfo.InvariantCulture) == 0) {
          pr.StartInfo.Arguments = "Server";
        } else if (String.Compare(sName, "WxService", true, CultureInfo.InvariantCulture) == 0) {
          pr.StartInfo.Arguments = "Service";
          bWait = true;
        }
      }

      {
        bool bContinue = true;
        try {
          pr.Start();
        } catch {
          // Any exception from Start ends up at the missing-file message.
          bContinue = false;
        }
        if (!bContinue) {
          Console.WriteLine("\r\n"
                          + "  **********\r\n"
                          + "\r\n"
                          + "  ERROR: Cannot find WxLogger.exe\r\n"
                          + "\r\n"
                          + "  This startup utility must run in the"
                          + " same directory as WxLogger.exe\r\n"
                          + "\r\n"
                          + "  **********");
          Thread.Sleep(7000); // some time to read
          return; // done
        }

        if (bWait) {
          // Blocks so this process lives as long as the service logger.
          pr.WaitForExit();
        }
      }
    }
  }
}
