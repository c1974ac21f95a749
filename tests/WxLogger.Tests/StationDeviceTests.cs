using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UsbLibrary;
using Xunit;

namespace WxLogger.Tests
{
	public class StationDeviceTests
	{
		[Fact]
		public void UsbStandInRaisesArrivalAndEachReport()
		{
			string input = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			File.WriteAllText(input, "# two reports\nreport 01 FF 00 00 00 00 00 00\nsleep 10\nreport 00 02 FF FF 00 00 00 00 00\n");
			Environment.SetEnvironmentVariable("WSDL_USB_INPUT", input);
			UsbHidPort usb = new UsbHidPort(new System.ComponentModel.Container());
			List<byte[]> reports = new List<byte[]>();
			bool arrived = false;
			usb.OnSpecifiedDeviceArrived += (s, e) => arrived = true;
			usb.OnDataRecieved += (s, e) => { lock (reports) reports.Add(e.data); };
			usb.CheckDevicePresent();
			for (int i = 0; i < 100 && reports.Count < 2; i++) Thread.Sleep(50);
			Assert.True(arrived);
			Assert.Equal(new byte[] { 0, 1, 0xFF, 0, 0, 0, 0, 0, 0 }, reports[0]);
			Assert.Equal(new byte[] { 0, 2, 0xFF, 0xFF, 0, 0, 0, 0, 0 }, reports[1]);
		}
	}
}
