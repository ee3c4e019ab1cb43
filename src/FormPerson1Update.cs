/*
 * Dialog that loads one email recipient by id from the master database, shows its name, surname,
 * email and phone for editing, and writes the changes back. The record is fetched in the
 * constructor before the controls exist, and Init then copies it into them. Update validates the
 * input, copies it into the same record object and saves it, closing the form only on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	public class FormPerson1Update : Form
	{
        private DatabaseDeviceMaster dbDeviceMaster;

        private RecordEmailTo ret;

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.MaskedTextBox maskedTextBoxPhone;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.TextBox textBoxSurname;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.Label labelSurname;
		private System.Windows.Forms.Label labelEmail;
		/// <summary>
		/// InitializeComponent must run before SetText and Init, because both write into the
		/// controls it creates.
		/// </summary>
		public FormPerson1Update(int _id)
		{
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
			
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();

            ret = dbDeviceMaster.TableEmailsTo.GetRecord(_id);

			InitializeComponent();

            // Lets the form's KeyPress handler see Escape even while a text box has focus.
            KeyPreview = true;
			
            SetText();

            Init();
		}

        private void Init()
        {
            if (ret == null)
                return;

            textBoxName         .Text = ret.Name;
            textBoxSurname      .Text = ret.Surname;
            textBoxEmail        .Text = ret.Email;
            maskedTextBoxPhone  .Text = ret.Phone;
        }

		//***************
		// EVENTI
		//***************
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
            if (Debug.DebugMode)
                return;

			//Controlli sui dati inseriti !
			if (textBoxName.Text.Trim() == "" || textBoxSurname.Text.Trim() == "")
			{
				MessageBox.Show(Language.getInstance().GetString("1372"), Language.getInstance().GetString("242"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// Imposto la regular expression per i controlli sull'indirizzo di email !
			string	PatternEmail	=@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
			Regex	Email			=new Regex(PatternEmail, RegexOptions.IgnoreCase);
			
			if (!Email.IsMatch(textBoxEmail.Text.Trim()))
			{
				MessageBox.Show(Language.getInstance().GetString("1388"), Language.getInstance().GetString("242"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

            // Checked after validation: with no record loaded there is nothing to update, so only
            // an error is shown.
            if (ret == null)
            {
				MessageBox.Show(Language.getInstance().GetString("1390"), Language.getInstance().GetString("41"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
            }

            // The checks above used trimmed text, but the untrimmed text is stored, so surrounding
            // spaces are saved.
            ret.Name    = textBoxName.Text;
            ret.Surname = textBoxSurname.Text;
            ret.Email   = textBoxEmail.Text;
            ret.Phone   = maskedTextBoxPhone.Text;

			// Close runs only after UpdateRecord returns, so a failed save keeps the form open
			// with the typed values; ret has already been changed in memory.
			try
			{
                dbDeviceMaster.TableEmailsTo.UpdateRecord(ret);
				Close();
			}
			catch
			{
				MessageBox.Show(Language.getInstance().GetString("1390"), Language.getInstance().GetString("41"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void buttonPersons2_Click(object sender, EventArgs e)
        {
            FormPerson2 fp2 = new FormPerson2();
            fp2.ShowDialog();
        }

        private void FormPerson1Update_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27) Close();
        }

		private void SetText()
		{
            if (Debug.DebugMode)
                return;
			
			Language L = Language.getInstance();
			
			Text				= L.RM.GetString("1398", L.Culture);

			labelName			.Text = L.RM.GetString("8738", L.Culture);
			labelSurname		.Text = L.RM.GetString("8739", L.Culture);
			labelEmail			.Text = L.RM.GetString("8740", L.Culture);
			labelPhone			.Text = L.RM.GetString("2718", L.Culture);
			buttonUpdate		.Text = L.RM.GetString("2688", L.Culture);
			buttonCancel		.Text = L.RM.GetString("2486", L.Culture);
		}

		//***************
		// DESIGNER
		//***************
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// In debug mode no control is created. The phone mask 00 000 00 00 requires nine digits.
		/// </summary>
		private void InitializeComponent()
		{
            if (Debug.DebugMode)
                return;
			
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.maskedTextBoxPhone = new System.Windows.Forms.MaskedTextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.textBoxSurname = new System.Windows.Forms.TextBox();
			this.labelPhone = new System.Windows.Forms.Label();
			this.labelSurname = new System.Windows.Forms.Label();
			this.labelEmail = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			
			this.buttonCancel.Location = new System.Drawing.Point(100, 178);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			
			this.buttonUpdate.Location = new System.Drawing.Point(12, 179);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
			this.buttonUpdate.TabIndex = 12;
			this.buttonUpdate.Text = "buttonUpdate";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			
			this.groupBox1.Controls.Add(this.maskedTextBoxPhone);
			this.groupBox1.Controls.Add(this.labelName);
			this.groupBox1.Controls.Add(this.textBoxName);
			this.groupBox1.Controls.Add(this.textBoxEmail);
			this.groupBox1.Controls.Add(this.textBoxSurname);
			this.groupBox1.Controls.Add(this.labelPhone);
			this.groupBox1.Controls.Add(this.labelSurname);
			this.groupBox1.Controls.Add(this.labelEmail);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(163, 160);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			
			this.maskedTextBoxPhone.Location = new System.Drawing.Point(50, 118);
			this.maskedTextBoxPhone.Mask = "00 000 00 00";
			this.maskedTextBoxPhone.Name = "maskedTextBoxPhone";
			this.maskedTextBoxPhone.Size = new System.Drawing.Size(100, 20);
			this.maskedTextBoxPhone.TabIndex = 7;
			
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(7, 20);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(20, 13);
			this.labelName.TabIndex = 2;
			this.labelName.Text = "labelName";
			
			this.textBoxName.Location = new System.Drawing.Point(50, 17);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(100, 20);
			this.textBoxName.TabIndex = 0;
			
			this.textBoxEmail.Location = new System.Drawing.Point(50, 77);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(100, 20);
			this.textBoxEmail.TabIndex = 6;
			
			this.textBoxSurname.Location = new System.Drawing.Point(50, 45);
			this.textBoxSurname.Name = "textBoxSurname";
			this.textBoxSurname.Size = new System.Drawing.Size(100, 20);
			this.textBoxSurname.TabIndex = 1;
			
			this.labelPhone.AutoSize = true;
			this.labelPhone.Location = new System.Drawing.Point(7, 118);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Size = new System.Drawing.Size(22, 13);
			this.labelPhone.TabIndex = 5;
			this.labelPhone.Text = "labelPhone";
			
			this.labelSurname.AutoSize = true;
			this.labelSurname.Location = new System.Drawing.Point(7, 48);
			this.labelSurname.Name = "labelSurname";
			this.labelSurname.Size = new System.Drawing.Size(37, 13);
			this.labelSurname.TabIndex = 3;
			this.labelSurname.Text = "labelSurname";
			
			this.labelEmail.AutoSize = true;
			this.labelEmail.Location = new System.Drawing.Point(7, 80);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Size = new System.Drawing.Size(40, 13);
			this.labelEmail.TabIndex = 4;
			this.labelEmail.Text = "labelEmail";
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(187, 211);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "FormPerson1Update";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormPerson1Update";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPerson1Update_KeyPress);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
