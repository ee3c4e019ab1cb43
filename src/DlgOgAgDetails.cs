/*
 * A read-only dialog that shows four values passed to its constructor: two integer codes turned
 * into localized text by switch lookups, and two float ratios. The constructor stores the values
 * before InitializeComponent and fills the text boxes after it, because the boxes exist only once
 * InitializeComponent has created them. The boxes are disabled in the designer, and the Ok button
 * just closes the form.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public partial class DlgOgAgDetails : Form
    {
        /// <summary>
        /// These are copies of the constructor arguments; the zero defaults are overwritten before
        /// anything reads them.
        /// </summary>
        int _dynTrafoTipi = 0;
        int _ogAgOlcumBaglantiTipi = 0;
        float _ogAgTrafoDonusumOrani = 0;
        float _voltajTrafoOrani = 0;


        public DlgOgAgDetails(int p_DynTrafoTipi, int p_OgAgOlcumBaglantiTipi, float p_OgAgTrafoDonusumOrani, float p_VoltajTrafoOrani)
        {
            _dynTrafoTipi = p_DynTrafoTipi;
            _ogAgOlcumBaglantiTipi = p_OgAgOlcumBaglantiTipi;
            _ogAgTrafoDonusumOrani = p_OgAgTrafoDonusumOrani;
            _voltajTrafoOrani = p_VoltajTrafoOrani;

            InitializeComponent();
            tbDynTrafoTipi.Text = getDynTrafoTipi();
            tbOgAgOlcumBaglantiTipi.Text = getOgAgOlcumBaglantiTipi();
            // float.ToString uses the current culture, so a ratio of 34.5 can appear as "34,5"
            // where the comma is the decimal separator.
            tbOgAgGerilimDonusumOrani.Text = _ogAgTrafoDonusumOrani.ToString();
            tbVoltajTrafoOrani.Text = _voltajTrafoOrani.ToString();
        }

        /// <summary>
        /// Code 0 and code 1 each get their own resource key, and every other value, including
        /// negatives, falls to the Y_DLTA text.
        /// </summary>
        private string getDynTrafoTipi()
        {
            
            switch (_dynTrafoTipi)
            {
                case 0:
                    return Language.getInstance().GetString("Y_Y");
                case 1:
                    return Language.getInstance().GetString("Open Dlta");
                default:
                    return Language.getInstance().GetString("Y_DLTA");
            }
        }

        /// <summary>
        /// Codes 0 to 3 each pick a key, and any other value shows the 3W_UTILITY text.
        /// </summary>
        private string getOgAgOlcumBaglantiTipi()
        {
            switch (_ogAgOlcumBaglantiTipi)
            {
                case 0:
                    return Language.getInstance().GetString("4W_TWO_CTS");
                case 1:
                    return Language.getInstance().GetString("3W_TWO_CTS");
                case 2:
                    return Language.getInstance().GetString("3W_THREE_CTS");
                case 3:
                    return Language.getInstance().GetString("3W_LVaLLVbLLVc");
                default:
                    return Language.getInstance().GetString("3W_UTILITY");
            }
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
