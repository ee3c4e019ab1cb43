/*
 * Dialog that adds an e-mail contact, with name, surname, address and phone, to the master
 * database. The constructor fetches the database singleton, builds the controls and then replaces
 * their placeholder texts with localized ones, so SetText must run after InitializeComponent. Save
 * checks the fields in order and writes one record, closing the dialog only on success. Cancel and
 * the Escape key close it without saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormPerson1Add : Form
    {
        private DatabaseDeviceMaster dbDeviceMaster;
        private IContainer components = null;
        private TextBox textBoxName;
        private TextBox textBoxSurname;
        private Label labelName;
        private Label labelSurname;
        private Label labelEmail;
        private Label labelPhone;
        private TextBox textBoxEmail;
        private GroupBox groupBox1;
        private Button buttonSave;
        private Button buttonCancel;
        private MaskedTextBox maskedTextBoxPhone;

        public FormPerson1Add()
        {
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            this.InitializeComponent();
            this.KeyPreview = true;
            this.SetText();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Only the trimmed text is checked, yet the record below stores the fields as typed.
            if (textBoxName.Text.Trim() == "" || textBoxSurname.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("User_requires_name_and_surname!"), Language.getInstance().GetString("Save_Device_"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Accepts letters, digits, underscore, hyphen and dot before and after the @, then a
            // final dot and a two- to five-letter ending. An empty address fails, so the e-mail is
            // mandatory.
            string pattern = @"^([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})$";
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase);

            if (!re.IsMatch(textBoxEmail.Text.Trim()))
            {
                MessageBox.Show(Language.getInstance().GetString("Email_is_not_valid!"), Language.getInstance().GetString("Save_Device_"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The phone is taken from the masked box without any check of its own.
            RecordEmailTo record = new RecordEmailTo(textBoxName.Text, textBoxSurname.Text, textBoxEmail.Text, maskedTextBoxPhone.Text);
            try
            {
                dbDeviceMaster.TableEmailsTo.AddRecord(record);
                this.Close();
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("Save_user_to_database_failed!"), Language.getInstance().GetString("Save_failed!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormPersons1Add_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character. KeyPreview, set in the constructor, lets the form see it
            // even while a text box has focus.
            if (e.KeyChar == (char)27)
                this.Close();
        }

        private void SetText()
        {
            Language lan = Language.getInstance();
            this.Text = lan.RM.GetString("Add_new_email", lan.Culture);
            this.labelName.Text = lan.RM.GetString("Name____", lan.Culture);
            this.labelSurname.Text = lan.RM.GetString("Surname__", lan.Culture);
            this.labelEmail.Text = lan.RM.GetString("E_mail_", lan.Culture);
            this.labelPhone.Text = lan.RM.GetString("Phone_", lan.Culture);
            this.buttonSave.Text = lan.RM.GetString("Save", lan.Culture);
            this.buttonCancel.Text = lan.RM.GetString("Cancel", lan.Culture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxSurname = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelSurname = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.maskedTextBoxPhone = new System.Windows.Forms.MaskedTextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(50, 17);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(100, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // textBoxSurname
            // 
            this.textBoxSurname.Location = new System.Drawing.Point(50, 45);
            this.textBoxSurname.Name = "textBoxSurname";
            this.textBoxSurname.Size = new System.Drawing.Size(100, 20);
            this.textBoxSurname.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(7, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(20, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "label1";
            // 
            // labelSurname
            // 
            this.labelSurname.AutoSize = true;
            this.labelSurname.Location = new System.Drawing.Point(7, 48);
            this.labelSurname.Name = "labelSurname";
            this.labelSurname.Size = new System.Drawing.Size(37, 13);
            this.labelSurname.TabIndex = 3;
            this.labelSurname.Text = "label2";
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(7, 80);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(40, 13);
            this.labelEmail.TabIndex = 4;
            this.labelEmail.Text = "label1";
            // 
            // labelPhone
            // 
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new System.Drawing.Point(7, 118);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(22, 13);
            this.labelPhone.TabIndex = 5;
            this.labelPhone.Text = "TE";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(50, 77);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(100, 20);
            this.textBoxEmail.TabIndex = 6;
            // 
            // groupBox1
            // 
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
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // maskedTextBoxPhone
            // 
            this.maskedTextBoxPhone.Location = new System.Drawing.Point(50, 118);
            this.maskedTextBoxPhone.Mask = "00 000 00 00";
            this.maskedTextBoxPhone.Name = "maskedTextBoxPhone";
            this.maskedTextBoxPhone.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxPhone.TabIndex = 7;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(12, 179);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "btnsave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(100, 178);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "buttoncancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormPersons1Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(187, 214);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormPersons1Add";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add new email  or phone contact";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPersons1Add_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
