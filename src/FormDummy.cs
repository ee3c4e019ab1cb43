using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormDummy : Form
    {
    }
}
