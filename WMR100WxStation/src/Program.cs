using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace WMR100WxStation
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
			// Stays Standalone when no argument is given; only the first argument is read.
			WsdlRunMode rm = WsdlRunMode.Standalone;

			try
			{
				/*
				 * There was never a defined standard for how programs define startup behavior, in regards to Client-Server setup.
				 * For now, we will accept no command line args (standalone), or one command line argument of:
				 *           server, client, service
				 * */
				if (args.Length > 0)
				{
					// Invariant lower-casing lets "Server" or "SERVER" match under any locale.
					string argument = args[0].ToLowerInvariant();

					switch (argument)
					{
						default:
							string msg = "Invalid program argument (" + argument + ").\r\n";
							msg += "Valid arguments are:\r\n\r\n";
							msg += "    client\r\n    server\r\n    service\r\n";

							MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
							// Returns before any form is created.
							return;          // This will exit our program

						case "client":
							rm = WsdlRunMode.Client;
							break;

						case "server":
							rm = WsdlRunMode.Server;
							break;

						case "service":
							rm = WsdlRunMode.Service;
							break;
					}
				}

				// Both calls must come before the first window is created, or
				// SetCompatibleTextRenderingDefault throws.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				
				Application.Run(new WMR100WxStation(rm));
			}
			#region catchall for internal programming errors only
			catch (System.Exception myEx)
			{
				// This call stack is the handler's own; the throw site is in myEx.ToString().
				var eCache = new TraceEventCache();
				var cs = eCache.Callstack;

				// Appended in the user's Documents folder, so all crashes collect in one file.
				var crashFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "WSDL-Server-Crash.txt";
				var sw = new StreamWriter(crashFile, true);
				sw.WriteLine("APP-CRASH: " + DateTime.UtcNow.ToString());
				sw.WriteLine(myEx.ToString());
				sw.WriteLine(cs);
				sw.WriteLine("===============");
				sw.Flush();
				sw.Close();

				string msg = "Ooops! Something bad happened.\nIf you save this information, and send";
				msg += "it to the developer, he may be able to fix it.\n\nHere are the details:\n\n";
				msg += myEx.ToString();
				// Each ToString already includes its inner exceptions, so deeper text repeats.
				while (myEx.InnerException != null)
				{
					myEx = myEx.InnerException;
					msg += "\n\nThere is some more information on that...\n\n" + myEx.ToString();
				}

				WxMessageBox.Show(msg, "*** CRASH ***", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			#endregion /* catchall */
        }
    }
}
