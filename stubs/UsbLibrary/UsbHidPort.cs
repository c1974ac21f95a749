// Stand-in for the USB HID library (UsbLibrary): no USB here. The "device" is a text file or FIFO
// named by WSDL_USB_INPUT (unset or missing: no device) with lines "report <hex bytes>" (one input
// report; 8 bytes get the report ID 0x00 prepended), "sleep <ms>" and "# comment".
// Reports sent go as hex lines to the file named by WSDL_USB_SENT.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;

namespace UsbLibrary
{
	public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

	public class DataRecievedEventArgs : EventArgs
	{
		public readonly byte[] data;

		public DataRecievedEventArgs(byte[] data)
		{
			this.data = data;
		}
	}

	public class UsbHidPort : Component
	{
		private SpecifiedDevice mDevice;
		private Thread mReader;

		public event EventHandler OnSpecifiedDeviceArrived;
		public event EventHandler OnSpecifiedDeviceRemoved;
		public event EventHandler OnDeviceArrived;
		public event EventHandler OnDeviceRemoved;
		public event DataRecievedEventHandler OnDataRecieved;
		public event EventHandler OnDataSend;

		public UsbHidPort(IContainer container)
		{
			container.Add(this);
		}

		public int VendorId { get; set; }
		public int ProductId { get; set; }
		public bool Shared { get; set; }

		/// <summary>Null until the device is found.</summary>
		public SpecifiedDevice SpecifiedDevice
		{
			get { return mDevice; }
		}

		public void RegisterHandle(IntPtr Handle)
		{
			CheckDevicePresent();
		}

		/// <summary>Finds the device file; on arrival raises the arrival events and starts reading its reports.</summary>
		public void CheckDevicePresent()
		{
			string path = Environment.GetEnvironmentVariable("WSDL_USB_INPUT");
			bool present = !string.IsNullOrEmpty(path) && File.Exists(path);
			if (present && mDevice == null)
			{
				mDevice = new SpecifiedDevice(this);
				if (OnDeviceArrived != null) OnDeviceArrived(this, EventArgs.Empty);
				if (OnSpecifiedDeviceArrived != null) OnSpecifiedDeviceArrived(this, EventArgs.Empty);
				mReader = new Thread(() => ReadReports(path));
				mReader.IsBackground = true;
				mReader.Start();
			}
			else if (!present && mDevice != null)
			{
				mDevice = null;
				if (OnDeviceRemoved != null) OnDeviceRemoved(this, EventArgs.Empty);
				if (OnSpecifiedDeviceRemoved != null) OnSpecifiedDeviceRemoved(this, EventArgs.Empty);
			}
		}

		private void ReadReports(string path)
		{
			using (StreamReader sr = new StreamReader(path))
			{
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] t = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					if (t.Length > 1 && t[0] == "sleep")
					{
						Thread.Sleep(int.Parse(t[1], CultureInfo.InvariantCulture));
					}
					else if (t.Length > 1 && t[0] == "report")
					{
						int skip = (t.Length == 9) ? 1 : 0;
						byte[] report = new byte[t.Length - 1 + skip];
						for (int i = 1; i < t.Length; i++)
							report[i - 1 + skip] = byte.Parse(t[i], NumberStyles.HexNumber);
						if (OnDataRecieved != null) OnDataRecieved(this, new DataRecievedEventArgs(report));
					}
				}
			}
		}

		internal void Sent(byte[] data)
		{
			string path = Environment.GetEnvironmentVariable("WSDL_USB_SENT");
			if (!string.IsNullOrEmpty(path))
				File.AppendAllText(path, BitConverter.ToString(data).Replace('-', ' ') + Environment.NewLine);
			if (OnDataSend != null) OnDataSend(this, EventArgs.Empty);
		}
	}

	public class SpecifiedDevice
	{
		private UsbHidPort mPort;

		internal SpecifiedDevice(UsbHidPort port)
		{
			mPort = port;
		}

		/// <summary>Writes one output report (report ID + 8 bytes).</summary>
		public void SendData(byte[] data)
		{
			mPort.Sent(data);
		}
	}
}
