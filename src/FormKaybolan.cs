using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormKaybolan : Form
    {
    }
}
