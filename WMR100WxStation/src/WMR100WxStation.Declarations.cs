using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Threading;
using System.Xml.Serialization;
using System.Timers;
using ZedGraph;
using WMR100WxStation.Properties;
using System.Security.Permissions;

namespace WMR100WxStation
{
	public partial class WMR100WxStation : Form
	{
		#region Class-Level Declarations (Dev Notes Here!)

		/* What we send the station to start its communicationss */
		private static byte[] dataSendPCReady = new byte[9] { 0x00, 0x01, 0xd0, 0x08, 0x01, 0x00, 0x00, 0x00, 0x00 };

		/* These are used to track our uploading data */
		private enum ftpUploadState
		{
			/// <summary>
			/// Idle is zero, so a field of this type that is never assigned starts out Idle.
			/// </summary>
			Idle = 0,
			DataGeneration = 1,
			Upload = 2
		}

		/// <summary>
		/// Five entries, indexes 0 to 4; any other index throws.
		/// </summary>
		private static string[] forecastText = new string[5] { "Partly Cloudy", "Rainy", "Cloudy", "Sunny", "Snowy" };

		/// <summary>
		/// Static, so every instance shares this one decode position.
		/// </summary>
		private static int myBufferPos = 0;				// used to decode messages

		/* Instantiate a timer to let us know if the station has timed out */
		private static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();


#endregion /* Class-Level Declarations  */
	}
}
