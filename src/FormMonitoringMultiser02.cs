using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class FormMonitoringMultiser02 : Form
    {
    }
}
