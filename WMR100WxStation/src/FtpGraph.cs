using System.Drawing;
using System.Windows.Forms;

namespace WMR100WxStation {
    /// <summary>
    /// An off-screen WxGraph, in a group box of its own, that renders the graphs uploaded by FTP.
    /// </summary>
    internal class FtpGraph {
        private GroupBox mBox = new GroupBox();
        private WxGraph mGraph;

        public FtpGraph(WsdlGraphColors Colors) {
            mGraph = new WxGraph(ref mBox,0,0,Colors);
        }

        public WxGraph Graph {
            get { return mGraph; }
        }

        public Size GraphSize {
            get { return mBox.Size; }
            set { mBox.Size = value; mGraph.ResizeGraphics(); }
        }

        public void Close() {
            mGraph.Dispose();
            mBox.Dispose();
        }
    }
}
