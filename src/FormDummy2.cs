/*
 * Shows an about dialog whose title and two-line text are picked from a static table by a language
 * index passed to the constructor, replacing the text set by the designer.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Norvavan.Tracking {
    public partial class FormDummy2:Form {
        /// <summary>
        /// Each row is one language; column 0 is the window title and column 1 is the label text.
        /// </summary>
        public static string[,] lbl = {
                                          {"About QuadraTrak","QuadraTrak 1.5.0, Build 201, from 10/10/2014\nThis software is developed by NORVAVAN s.r.o."},
                                          {"O programu QuadraTrak","QuadraTrak 1.5.0, Build 201, z 10/10/2014\nTento software je vyvíjen společností NORVAVAN s.r.o."},
                                          {"Informationen über QuadraTrak","QuadraTrak 1.5.0, Build 201, von 10/10/2014\nDiese Software wird von Firma NORVAVAN s.r.o. entwickelt."},
                                          {"О QuadraTrak","QuadraTrak 1.5.0, Build 201, от 10/октября/2014\nЭтот программный продукт разрабатывается компанией NORVAVAN s.r.o."}
                                      };
        public FormDummy2(int l) {
            InitializeComponent();
            // Runs after InitializeComponent, which would otherwise reset both texts. An index
            // outside 0 to 3 throws IndexOutOfRangeException.
            this.Text = lbl[l,0];
            label1.Text = lbl[l, 1];
        }

        private void dummyformtwo_Load(object sender, EventArgs e) {
            
        }
    }
}
