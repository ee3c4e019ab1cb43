using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Dialog that validates a new sender account and adds it to TableEmailsFrom; the add
    /// counterpart of FormPerson2Update, opened from FormPerson2.
    /// </summary>
    public class FormPerson2Add : Form
    {
        private DatabaseDeviceMaster dbDeviceMaster;

        private IContainer components;
        private Button buttonCancel;
        private Button buttonSave;
        private GroupBox groupBox1;
        private CheckBox checkBoxSsl;
        private MaskedTextBox maskedTextBoxSMTPPort;
        private TextBox textBoxSMTPServer;
        private TextBox textBoxPassword;
        private Label labelSmtpPort;
        private Label labelSmtpServer;
        private Label labelPassword;
        private Label labelName;
        private TextBox textBoxName;
        private TextBox textBoxEmail;
        private TextBox textBoxSurname;
        private Label labelSurname;
        private Label labelEmail;
        private TextBox userMailnameTBox;
        private CheckBox userMailCheckBox;
        private Label userMailname;

        public FormPerson2Add()
        {
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            InitializeComponent();
            // Lets Esc reach the form's KeyPress handler from any text box.
            this.KeyPreview = true;
            SetText();
            // Not SSL by default: the handler puts the matching port 587 in the port box.
            checkBoxSsl_CheckedChanged(null, null);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (this.textBoxName.Text.Trim() == "" || this.textBoxSurname.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("User_requires_name_and_surname!"), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Same address check as FormPerson2Update.
            String emailPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]" + @"{1,3})(\]?)$";
            Regex reEmail = new Regex(emailPattern, RegexOptions.IgnoreCase);
            if (!reEmail.IsMatch(this.textBoxEmail.Text.Trim()))
            {
                MessageBox.Show(Language.getInstance().GetString("Email_is_not_valid!"), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.textBoxSMTPServer.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("SMTP_server_is_required!"), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The mask "99999" accepts at most five digits. A box with only blank positions fails
            // this check.
            if (this.maskedTextBoxSMTPPort.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("SMTP_port_is_required!"), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A separate SMTP login is stored after '*', as FormPerson2Update reads and writes it.
            String email = userMailCheckBox.Checked ? textBoxEmail.Text : textBoxEmail.Text + "*" + userMailnameTBox.Text;

            // Blank mask positions can show up as spaces in Text, so they are removed before
            // parsing; "587  " becomes 587.
            RecordEmailFrom record = new RecordEmailFrom(textBoxName.Text, textBoxSurname.Text, email, textBoxPassword.Text,
                textBoxSMTPServer.Text, int.Parse(maskedTextBoxSMTPPort.Text.Replace(" ", "")), checkBoxSsl.Checked);
            try
            {
                dbDeviceMaster.TableEmailsFrom.AddRecord(record);
                // The dialog closes only after a successful add, so a failed save keeps the
                // entries for another try.
                this.Close();
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("Save_user_to_database_failed!"), Language.getInstance().GetString("Save_failed!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Esc closes without saving, the same as Cancel.
        /// </summary>
        private void FormPerson2Add_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void checkBoxSsl_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on every toggle, so switching SSL overwrites any port typed by hand: 465
            // with SSL, 587 without.
            maskedTextBoxSMTPPort.Text = this.checkBoxSsl.Checked ? "465" : "587";
        }

        /// <summary>
        /// Checking the box uses the address as the login and locks the login field.
        /// </summary>
        private void userMailCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts with the box checked and both controls disabled, which matches
            // this handler's checked state.
            this.userMailname.Enabled = !this.userMailCheckBox.Checked;
            this.userMailnameTBox.Enabled = !this.userMailCheckBox.Checked;
            if (this.userMailCheckBox.Checked)
            {
                // The address is copied once, when the box is checked. Later edits to the e-mail
                // field do not follow it.
                this.userMailnameTBox.Text = this.textBoxEmail.Text;
            }
        }

        private void SetText()
        {
            Language lang = Language.getInstance();
            this.Text = lang.RM.GetString("FormPerson2Add", lang.Culture);
            this.labelName.Text = lang.RM.GetString("strFormPerson2UpdateName", lang.Culture);
            this.labelSurname.Text = lang.RM.GetString("strFormPerson2UpdateSurname", lang.Culture);
            this.labelEmail.Text = lang.RM.GetString("strFormPerson2UpdateEmail", lang.Culture);
            this.userMailCheckBox.Text = lang.RM.GetString("strFormPerson2UpdateUseMailAsUsername", lang.Culture);
            this.userMailname.Text = lang.RM.GetString("strFormDeviceDetails1UpdateUsername", lang.Culture);
            this.labelPassword.Text = lang.RM.GetString("strFormPerson2UpdatePassword", lang.Culture);
            this.labelSmtpServer.Text = lang.RM.GetString("strFormPerson2UpdateSMTPserver", lang.Culture);
            this.labelSmtpPort.Text = lang.RM.GetString("strFormPerson2UpdateSmtpPort", lang.Culture);
            this.checkBoxSsl.Text = lang.RM.GetString("strFormPerson2UpdateSSL", lang.Culture);
            this.buttonSave.Text = lang.RM.GetString("Save", lang.Culture);
            this.buttonCancel.Text = lang.RM.GetString("Cancel", lang.Culture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.userMailname = new System.Windows.Forms.Label();
            this.userMailnameTBox = new System.Windows.Forms.TextBox();
            this.checkBoxSsl = new System.Windows.Forms.CheckBox();
            this.userMailCheckBox = new System.Windows.Forms.CheckBox();
            this.maskedTextBoxSMTPPort = new System.Windows.Forms.MaskedTextBox();
            this.textBoxSMTPServer = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelSmtpPort = new System.Windows.Forms.Label();
            this.labelSmtpServer = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxSurname = new System.Windows.Forms.TextBox();
            this.labelSurname = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(143, 265);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(55, 266);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 15;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.userMailname);
            this.groupBox1.Controls.Add(this.userMailnameTBox);
            this.groupBox1.Controls.Add(this.checkBoxSsl);
            this.groupBox1.Controls.Add(this.userMailCheckBox);
            this.groupBox1.Controls.Add(this.maskedTextBoxSMTPPort);
            this.groupBox1.Controls.Add(this.textBoxSMTPServer);
            this.groupBox1.Controls.Add(this.textBoxPassword);
            this.groupBox1.Controls.Add(this.labelSmtpPort);
            this.groupBox1.Controls.Add(this.labelSmtpServer);
            this.groupBox1.Controls.Add(this.labelPassword);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.textBoxName);
            this.groupBox1.Controls.Add(this.textBoxEmail);
            this.groupBox1.Controls.Add(this.textBoxSurname);
            this.groupBox1.Controls.Add(this.labelSurname);
            this.groupBox1.Controls.Add(this.labelEmail);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(204, 248);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // userMailname
            // 
            this.userMailname.AutoSize = true;
            this.userMailname.Enabled = false;
            this.userMailname.Location = new System.Drawing.Point(6, 121);
            this.userMailname.Name = "userMailname";
            this.userMailname.Size = new System.Drawing.Size(64, 13);
            this.userMailname.TabIndex = 17;
            this.userMailname.Text = "User name";
            // 
            // userMailnameTBox
            // 
            this.userMailnameTBox.Enabled = false;
            this.userMailnameTBox.Location = new System.Drawing.Point(90, 118);
            this.userMailnameTBox.Name = "userMailnameTBox";
            this.userMailnameTBox.Size = new System.Drawing.Size(100, 20);
            this.userMailnameTBox.TabIndex = 18;
            // 
            // checkBoxSsl
            // 
            this.checkBoxSsl.AutoSize = true;
            this.checkBoxSsl.Location = new System.Drawing.Point(90, 224);
            this.checkBoxSsl.Name = "checkBoxSsl";
            this.checkBoxSsl.Size = new System.Drawing.Size(77, 17);
            this.checkBoxSsl.TabIndex = 13;
            this.checkBoxSsl.Text = "SSL";
            this.checkBoxSsl.UseVisualStyleBackColor = true;
            this.checkBoxSsl.CheckedChanged += new System.EventHandler(this.checkBoxSsl_CheckedChanged);
            // 
            // userMailCheckBox
            // 
            this.userMailCheckBox.AutoSize = true;
            this.userMailCheckBox.Checked = true;
            this.userMailCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.userMailCheckBox.Location = new System.Drawing.Point(9, 95);
            this.userMailCheckBox.Name = "userMailCheckBox";
            this.userMailCheckBox.Size = new System.Drawing.Size(152, 17);
            this.userMailCheckBox.TabIndex = 17;
            this.userMailCheckBox.Text = "Use the e-mail address as user name";
            this.userMailCheckBox.UseVisualStyleBackColor = true;
            this.userMailCheckBox.CheckedChanged += new System.EventHandler(this.userMailCheckBox_CheckedChanged);
            // 
            // maskedTextBoxSMTPPort
            // 
            this.maskedTextBoxSMTPPort.Location = new System.Drawing.Point(90, 197);
            this.maskedTextBoxSMTPPort.Mask = "99999";
            this.maskedTextBoxSMTPPort.Name = "maskedTextBoxSMTPPort";
            this.maskedTextBoxSMTPPort.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxSMTPPort.TabIndex = 12;
            this.maskedTextBoxSMTPPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxSMTPServer
            // 
            this.textBoxSMTPServer.Location = new System.Drawing.Point(90, 170);
            this.textBoxSMTPServer.Name = "textBoxSMTPServer";
            this.textBoxSMTPServer.Size = new System.Drawing.Size(100, 20);
            this.textBoxSMTPServer.TabIndex = 11;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(90, 144);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(100, 20);
            this.textBoxPassword.TabIndex = 10;
            // 
            // labelSmtpPort
            // 
            this.labelSmtpPort.AutoSize = true;
            this.labelSmtpPort.Location = new System.Drawing.Point(6, 200);
            this.labelSmtpPort.Name = "labelSmtpPort";
            this.labelSmtpPort.Size = new System.Drawing.Size(59, 13);
            this.labelSmtpPort.TabIndex = 9;
            this.labelSmtpPort.Text = "SMTP port";
            // 
            // labelSmtpServer
            // 
            this.labelSmtpServer.AutoSize = true;
            this.labelSmtpServer.Location = new System.Drawing.Point(6, 177);
            this.labelSmtpServer.Name = "labelSmtpServer";
            this.labelSmtpServer.Size = new System.Drawing.Size(77, 13);
            this.labelSmtpServer.TabIndex = 8;
            this.labelSmtpServer.Text = "SMTP server";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(6, 147);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(28, 13);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "Password";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(20, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(90, 17);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(100, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(90, 69);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(100, 20);
            this.textBoxEmail.TabIndex = 6;
            // 
            // textBoxSurname
            // 
            this.textBoxSurname.Location = new System.Drawing.Point(90, 43);
            this.textBoxSurname.Name = "textBoxSurname";
            this.textBoxSurname.Size = new System.Drawing.Size(100, 20);
            this.textBoxSurname.TabIndex = 1;
            // 
            // labelSurname
            // 
            this.labelSurname.AutoSize = true;
            this.labelSurname.Location = new System.Drawing.Point(6, 46);
            this.labelSurname.Name = "labelSurname";
            this.labelSurname.Size = new System.Drawing.Size(37, 13);
            this.labelSurname.TabIndex = 3;
            this.labelSurname.Text = "Surname";
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(6, 72);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(40, 13);
            this.labelEmail.TabIndex = 4;
            this.labelEmail.Text = "E-mail";
            // 
            // FormPerson2Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(226, 295);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormPerson2Add";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add sender";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPerson2Add_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
