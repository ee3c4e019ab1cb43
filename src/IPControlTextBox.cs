/*
 * A Windows Forms user control for typing a dotted four-part address into four masked boxes laid
 * out in a four-column table, with "." labels drawn between them. The IP property, and Text which
 * forwards to it, joins the boxes into one dotted string and splits a dotted string back into
 * them. Shared handlers select a box's text on entry, move focus along a chain linked through each
 * box's Tag, and check each part against OctetValueMIN and OctetValueMAX as it changes. A change
 * to the control's font resizes the boxes, the labels and the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Norvavan.Tracking
{
    public class IPControlTextBox : UserControl
    {
        private Color _borderColor;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMain;
        private MaskedTextBox mtbO3;
        private MaskedTextBox mtbO2;
        private MaskedTextBox mtbO1;
        private MaskedTextBox mtbO4;
        private ContextMenuStrip cmenu;

        /// <summary>
        /// Lower bound for the range check in OnTextChanged; the constructor never sets it, so it
        /// stays 0 unless a caller changes it.
        /// </summary>
        public int OctetValueMIN
        {
            get;
            set;
        }
        public int OctetValueMAX
        {
            get;
            set;
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }
        public string IP
        {
            // Parsing each box drops padding and leading zeros, so "010" gives 10. If any box
            // fails to parse, for example an empty one, the raw texts are padded to three
            // characters instead, which leaves a blank part for Valid to find.
            get
            {
                string ip = null;
                try
                {
                    ip = string.Format("{0}.{1}.{2}.{3}", int.Parse(mtbO1.Text),
                                                          int.Parse(mtbO2.Text),
                                                          int.Parse(mtbO3.Text),
                                                          int.Parse(mtbO4.Text));
                }
                catch
                {
                    ip = string.Format("{0}.{1}.{2}.{3}", mtbO1.Text.PadLeft(3, ' '),
                                                          mtbO2.Text.PadLeft(3, ' '),
                                                          mtbO3.Text.PadLeft(3, ' '),
                                                          mtbO4.Text.PadLeft(3, ' '));
                }
                return ip;
            }
            set
            {
                // A null or blank value clears all four boxes. Otherwise the value must split into
                // exactly four parts, or an ArgumentException is thrown before any box changes.
                string[] vals = new string[] { "", "", "", "" };

                if (value != null && value.Trim().Length != 0)
                {
                    vals = value.Split('.');
                    if (vals.Length != 4)
                    {
                        throw new ArgumentException("The IP must consist of 4 valid octet values! " + value);
                    }
                }
                mtbO1.Text = vals[0];
                mtbO2.Text = vals[1];
                mtbO3.Text = vals[2];
                mtbO4.Text = vals[3];
            }
        }
        public override string Text
        {
            get
            {
                return IP;
            }
            set
            {
                IP = value;
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        public IPControlTextBox()
        {
            _borderColor = Color.LightBlue;

            InitializeComponent();

            // Must run after InitializeComponent, because it reads the boxes' positions and sizes.
            addDelimiters();
            OctetValueMAX = 255;

            //To move the cursor to next TextBox of IPControlTextBox.
            mtbO1.Tag = mtbO2;
            // The Tags form a ring, but OnKeyPressed never follows the link from mtbO4.
            mtbO2.Tag = mtbO3;
            mtbO3.Tag = mtbO4;
            mtbO4.Tag = mtbO1;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The two-pixel border is drawn only when the control has no standard border.
            if (BorderStyle == BorderStyle.None)
            {
                e.Graphics.DrawRectangle(new Pen(BorderColor, 2), 0, 0, Bounds.Width, Bounds.Height);
            }
        }
        private void addDelimiters()
        {
            Label l1 = new Label();
            Label l2 = new Label();
            Label l3 = new Label();

            l1.Text = l2.Text = l3.Text = ".";

            Controls.AddRange(new Control[] { l1, l2, l3 });

            // Each dot sits at the right edge of its box. With the box height of 13, this gives
            // (int)5.2 = 5, so the labels go at y = 5 - 7 = -2.
            int height = (int)(mtbO1.Height * 0.4);

            l1.Show();
            l1.AutoSize = true;
            l1.Enabled = false;
            l1.Location = new Point(mtbO1.Location.X + mtbO1.Width, height - 7);
            l1.BringToFront();

            l2.Show();
            l2.AutoSize = true;
            l2.Enabled = false;
            l2.Location = new Point(mtbO2.Location.X + mtbO1.Width, height - 7);
            l2.BringToFront();

            l3.Show();
            l3.AutoSize = true;
            l3.Enabled = false;
            l3.Location = new Point(mtbO3.Location.X + mtbO1.Width, height - 7);
            l3.BringToFront();
        }

        private void OnMainFontChanged(object sender, EventArgs e)
        {
            // The new font keeps the boxes' family but takes the control's point size. It is
            // applied to the direct children (the labels and the table) and to every box in the
            // table.
            Font font = new Font(mtbO1.Font.FontFamily, this.Font.SizeInPoints);

            foreach (Control ds in Controls)
            {
                ds.Font = font;
            }
            foreach (Control oi in tlpMain.Controls)
            {
                oi.Font = font;
            }
            tlpMain.Location = new Point(1, 2);

            // The table is placed at (1, 2), and the control is sized to the table plus 4 pixels
            // in each direction.
            Size = new Size(tlpMain.Width + 4, tlpMain.Height + 4);
        }
        private void OnTextChanged(object sender, EventArgs e)
        {
            int val = int.MinValue;
            MaskedTextBox mt = sender as MaskedTextBox;

            // An empty box skips the range check, so clearing a part is allowed.
            if (mt.Text == null || mt.Text.Trim().Length == 0)
            {
                return;
            }
            int.TryParse(mt.Text, out val);

            // A value outside the range, such as 300 when the maximum is 255, causes the box's
            // text to be replaced.
            if (val == int.MinValue || val < OctetValueMIN || val > OctetValueMAX)
            {
                mt.Text = ".";
            }
        }
        private void OnEnterMTB(object sender, EventArgs e)
        {
            // BeginInvoke runs SelectAll after the Enter event has finished, rather than inside
            // it.
            this.BeginInvoke(new MethodInvoker(() => (sender as MaskedTextBox).SelectAll()));
        }
        private void OnKeyPressed(object sender, KeyPressEventArgs e)
        {
            MaskedTextBox current = sender as MaskedTextBox;

            // Focus moves on '.', on a space, or on a digit typed when the unselected text is
            // already two characters long. For example, with "19" and no selection, pressing '2'
            // moves focus. The last box keeps focus.
            if (e.KeyChar == '.' || e.KeyChar == ' ' || (current.Text.Length - current.SelectionLength == 2 && char.IsDigit(e.KeyChar)))
            {
                if (!current.Equals(this.mtbO4))
                {
                    (current.Tag as MaskedTextBox).Focus();
                }
            }
        }
        private void IPControlTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                BackColor = SystemColors.Control;
                return;
            }
            BackColor = Color.White;
        }
        public bool Valid()
        {
            // Only checks that no part is blank; it does not check the range. A padded " 10.  0.
            // .  1" returns false.
            bool ip = true;

            foreach (string s in Text.Split('.'))
            {
                if (s.Trim().Length == 0)
                {
                    ip = false;
                }
            }
            return ip;
        }
        protected override void Dispose(bool disposing)
        {
            // The components container owns cmenu, which was created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts mtbO1 through mtbO4 in table columns 0 to 3 in that order. Each box takes digits
        /// only, up to three, through the "009" mask. All four boxes share the same three handlers.
        /// Layout is suspended while this is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.cmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mtbO4 = new System.Windows.Forms.MaskedTextBox();
            this.mtbO2 = new System.Windows.Forms.MaskedTextBox();
            this.mtbO1 = new System.Windows.Forms.MaskedTextBox();
            this.mtbO3 = new System.Windows.Forms.MaskedTextBox();

            this.tlpMain.SuspendLayout();
            this.SuspendLayout();

            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.ContextMenuStrip = this.cmenu;
            this.tlpMain.Controls.Add(this.mtbO4, 3, 0);
            this.tlpMain.Controls.Add(this.mtbO2, 1, 0);
            this.tlpMain.Controls.Add(this.mtbO1, 0, 0);
            this.tlpMain.Controls.Add(this.mtbO3, 2, 0);
            this.tlpMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpMain.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(175, 20);
            this.tlpMain.TabIndex = 0;

            this.cmenu.Name = "cmenu";
            this.cmenu.Size = new System.Drawing.Size(61, 4);
           
            this.mtbO4.AsciiOnly = true;
            this.mtbO4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtbO4.ContextMenuStrip = this.cmenu;
            this.mtbO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbO4.HidePromptOnLeave = true;
            this.mtbO4.Location = new System.Drawing.Point(133, 4);
            this.mtbO4.Margin = new System.Windows.Forms.Padding(4);
            this.mtbO4.Mask = "009";
            this.mtbO4.Name = "mtbO4";
            this.mtbO4.PromptChar = ' ';
            this.mtbO4.ResetOnPrompt = false;
            this.mtbO4.ResetOnSpace = false;
            this.mtbO4.Size = new System.Drawing.Size(34, 13);
            this.mtbO4.TabIndex = 4;
            this.mtbO4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtbO4.Enter += new System.EventHandler(this.OnEnterMTB);
            this.mtbO4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
            this.mtbO4.TextChanged += new System.EventHandler(this.OnTextChanged);
           
            this.mtbO2.AsciiOnly = true;
            this.mtbO2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtbO2.ContextMenuStrip = this.cmenu;
            this.mtbO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbO2.Location = new System.Drawing.Point(47, 4);
            this.mtbO2.Margin = new System.Windows.Forms.Padding(4);
            this.mtbO2.Mask = "009";
            this.mtbO2.Name = "mtbO2";
            this.mtbO2.PromptChar = ' ';
            this.mtbO2.Size = new System.Drawing.Size(33, 13);
            this.mtbO2.TabIndex = 2;
            this.mtbO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtbO2.Enter += new System.EventHandler(this.OnEnterMTB);
            this.mtbO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
            this.mtbO2.TextChanged += new System.EventHandler(this.OnTextChanged);
           
            this.mtbO1.AsciiOnly = true;
            this.mtbO1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtbO1.ContextMenuStrip = this.cmenu;
            this.mtbO1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbO1.Location = new System.Drawing.Point(4, 4);
            this.mtbO1.Margin = new System.Windows.Forms.Padding(4);
            this.mtbO1.Mask = "009";
            this.mtbO1.Name = "mtbO1";
            this.mtbO1.PromptChar = ' ';
            this.mtbO1.Size = new System.Drawing.Size(33, 13);
            this.mtbO1.TabIndex = 1;
            this.mtbO1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtbO1.Enter += new System.EventHandler(this.OnEnterMTB);
            this.mtbO1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
            this.mtbO1.TextChanged += new System.EventHandler(this.OnTextChanged);
           
            this.mtbO3.AsciiOnly = true;
            this.mtbO3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtbO3.ContextMenuStrip = this.cmenu;
            this.mtbO3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbO3.Location = new System.Drawing.Point(90, 4);
            this.mtbO3.Margin = new System.Windows.Forms.Padding(4);
            this.mtbO3.Mask = "009";
            this.mtbO3.Name = "mtbO3";
            this.mtbO3.PromptChar = ' ';
            this.mtbO3.Size = new System.Drawing.Size(33, 13);
            this.mtbO3.TabIndex = 3;
            this.mtbO3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtbO3.Enter += new System.EventHandler(this.OnEnterMTB);
            this.mtbO3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
            this.mtbO3.TextChanged += new System.EventHandler(this.OnTextChanged);
          
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ContextMenuStrip = this.cmenu;
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "IPConnectionTextBox";
            this.Size = new System.Drawing.Size(175, 29);
           
            this.FontChanged += new System.EventHandler(this.OnMainFontChanged);
            this.EnabledChanged += new System.EventHandler(this.IPControlTextBox_EnabledChanged);
            this.tlpMain.ResumeLayout(false); 
            this.tlpMain.PerformLayout();  
            this.ResumeLayout(false); 
        }
    }
}
