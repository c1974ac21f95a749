/*
 * Declares a private enum nested in the form that distinguishes three table kinds.
 */
namespace WMR100WxStation
{
    using System.Windows.Forms;

    public partial class InternetOptionsForm : Form
    {
        private enum dgvTableKind
        {
            Sites,
            Tags,
            Uploads
        }
    }
}
