using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The main window.
    /// </summary>
    public partial class MDIParent : Form
    {
        public static FormWindowState FormWindowsState { get; set; }
    }
}
