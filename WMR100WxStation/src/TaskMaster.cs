using System.Windows.Forms;
using System.Media;

using Microsoft.Win32;

namespace WMR100WxStation {
}
