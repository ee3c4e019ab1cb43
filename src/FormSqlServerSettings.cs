using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL Server connection settings. On the first run they go straight into the settings that
    /// SettingFile then writes; while the program runs they go into the test instance and
    /// MainController switches over once its device threads are idle.
    /// </summary>
    public class FormSqlServerSettings : Form
    {
        public FormSqlServerSettings()
        {
            InitializeComponent();
            SetText();
            SettingDatabase setting = SettingDatabase.getInstance();
            textBoxServer.Text = setting.Server;
            checkBoxWindowsAuthentication.Checked = setting.WindowsAuthentication;
            textBoxUser.Text = setting.User;
            textBoxPassword.Text = setting.Password;
            // Setting Checked raises CheckedChanged only when the value changes, so this call
            // makes the enabled state match the loaded setting either way. The handler ignores
            // sender and e, so nulls are fine.
            checkBoxWindowsAuthentication_CheckedChanged(null, null);
        }

        private static bool IsFirstRun
        {
            get { return !SettingFile.Exist(); }
        }

        private void CopyTo(SettingDatabase setting)
        {
            setting.Server = textBoxServer.Text.Trim();
            setting.WindowsAuthentication = checkBoxWindowsAuthentication.Checked;
            // Credentials are null under Windows authentication, so leftover text in the boxes
            // does not count as a change in the comparison below.
            setting.User = checkBoxWindowsAuthentication.Checked ? null : textBoxUser.Text.Trim();
            // The password is stored exactly as typed, without trimming.
            setting.Password = checkBoxWindowsAuthentication.Checked ? null : textBoxPassword.Text;
        }

        private void checkBoxWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            textBoxUser.Enabled = textBoxPassword.Enabled = !checkBoxWindowsAuthentication.Checked;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            SettingDatabase test = SettingDatabase.getTestInstance();
            // The test goes through the test instance, so the live settings stay untouched until
            // OK.
            CopyTo(test);
            Cursor = Cursors.WaitCursor;
            bool success = new DataAccessLayer(test.ConnectionString(null)).TestConnection();
            Cursor = Cursors.Default;
            if (success)
                MessageBox.Show(this, Language.getInstance().GetString("The connection to the SQL Server succeeded."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, Language.getInstance().GetString("The connection to the SQL Server failed."), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An empty server keeps the dialog open because DialogResult is not set.
            if (textBoxServer.Text.Trim() == "")
            {
                MessageBox.Show(this, Language.getInstance().GetString("Please enter the server."), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With no settings file yet there is no running connection to switch, so the live
            // instance is written directly.
            if (IsFirstRun)
            {
                CopyTo(SettingDatabase.getInstance());
            }
            else
            {
                SettingDatabase live = SettingDatabase.getInstance();
                SettingDatabase test = SettingDatabase.getTestInstance();
                // The new values stay in the test instance. ChangeSqlServer swaps them in later,
                // once the device threads are idle.
                CopyTo(test);
                // Nothing to switch when the settings stay as they are.
                if (test.Server != live.Server || test.WindowsAuthentication != live.WindowsAuthentication || test.User != live.User || test.Password != live.Password)
                {
                    MainController.getInstance().ChangeSqlServer();
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetText()
        {
            Language language = Language.getInstance();
            Text = language.GetString("IDS_SQL_SERVER_SETTINGS");
            labelServer.Text = language.GetString("Server") + " :";
            checkBoxWindowsAuthentication.Text = language.GetString("Windows Authentication");
            labelUser.Text = language.GetString("User") + " :";
            labelPassword.Text = language.GetString("Password") + " :";
            buttonTest.Text = language.GetString("Test");
            buttonOk.Text = language.GetString("41|&Ok");
            buttonCancel.Text = language.GetString("Cancel");
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.CheckBox checkBoxWindowsAuthentication;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.checkBoxWindowsAuthentication = new System.Windows.Forms.CheckBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(12, 17);
            this.labelServer.Name = "labelServer";
            this.labelServer.Text = "Server :";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(140, 14);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(200, 20);
            this.textBoxServer.TabIndex = 0;
            // 
            // checkBoxWindowsAuthentication
            // 
            this.checkBoxWindowsAuthentication.AutoSize = true;
            this.checkBoxWindowsAuthentication.Location = new System.Drawing.Point(140, 42);
            this.checkBoxWindowsAuthentication.Name = "checkBoxWindowsAuthentication";
            this.checkBoxWindowsAuthentication.TabIndex = 1;
            this.checkBoxWindowsAuthentication.Text = "Windows Authentication";
            this.checkBoxWindowsAuthentication.CheckedChanged += new System.EventHandler(this.checkBoxWindowsAuthentication_CheckedChanged);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(12, 71);
            this.labelUser.Name = "labelUser";
            this.labelUser.Text = "User :";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(140, 68);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(200, 20);
            this.textBoxUser.TabIndex = 2;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 97);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password :";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(140, 94);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxPassword.TabIndex = 3;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(12, 130);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(184, 130);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(265, 130);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormSqlServerSettings
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 166);
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.checkBoxWindowsAuthentication);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSqlServerSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
