/*
 * Tests the launcher StartupHelper.exe by copying it into a fresh temporary folder under a chosen
 * name and running it with mono. One test runs it where no WxLogger.exe exists and checks the
 * printed error. The other puts a shell script named WxLogger.exe beside it, and the moment that
 * script's output appears shows that the copy's name picks the argument passed and whether the
 * launcher waits.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace WxLogger.Tests
{
	public class StartupHelperTests
	{
		static string Run(string dir, string exeName, string args, bool readOutput = false)
		{
			string helper = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StartupHelper.exe");
			File.Copy(helper, Path.Combine(dir, exeName), true);
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, exeName) + "\" " + args);
			psi.WorkingDirectory = dir;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = readOutput;
			// Standard output is read to its end before WaitForExit, because a child blocked on a
			// full output pipe would never exit.
			using (Process p = Process.Start(psi))
			{
				string output = readOutput ? p.StandardOutput.ReadToEnd() : null;
				Assert.True(p.WaitForExit(30000));
				return output;
			}
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wxsh-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void ReportsMissingWxLogger()
		{
			string output = Run(TempDir(), "StartupHelper.exe", "", true);
			Assert.Contains("ERROR: Cannot find WxLogger.exe", output);
		}

		[Fact]
		public void RenamedCopySelectsModeAndServiceWaits()
		{
			// A WxLogger.exe stand-in that records its arguments after a pause, so the file
			// exists when the launcher returns only if the launcher waited (service mode).
			string dir = TempDir();
			string fake = Path.Combine(dir, "WxLogger.exe");
			File.WriteAllText(fake, "#!/bin/sh\nsleep 1\necho \"$@\" > args.txt\n");
			Process.Start("chmod", "+x \"" + fake + "\"").WaitForExit();

			Run(dir, "WxService.exe", "");
			Assert.Equal("Service", File.ReadAllText(Path.Combine(dir, "args.txt")).Trim());

			File.Delete(Path.Combine(dir, "args.txt"));
			Run(dir, "WxClient.exe", "");
			// The script sleeps one second before writing, so a missing file right after Run
			// returns shows that the client copy did not wait for it.
			Assert.False(File.Exists(Path.Combine(dir, "args.txt")));
			System.Threading.Thread.Sleep(2500);
			Assert.Equal("Client", File.ReadAllText(Path.Combine(dir, "args.txt")).Trim());
		}
	}
}
