/*
 * Edits one stored sender email account, loaded by id, and writes it back through the shared
 * database instance. The stored Email value may hold the address and a separate SMTP username
 * joined by "*". Two helpers split that value into the two text boxes, and the first helper also
 * sets the flag that drives the "use mail as username" checkbox. On Update the fields are
 * validated and the address is rejoined with the username unless the checkbox is ticked. The
 * record is then saved and the window closes; any failure shows a message and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Ventana en Windows Forms para actualizar los datos de la cuenta de correo remitente.
    /// </summary>
    public class FormPerson2Update : System.Windows.Forms.Form
    {
        #region Declaración de variables a nivel de formulario.
        /// <summary>
        /// Shared singleton used both to load and to save the record.
        /// </summary>
        private DatabaseDeviceMaster dbDeviceMaster;
        /// <summary>
        /// The record being edited; Init and the Update handler both stop early when it is null.
        /// </summary>
        RecordEmailFrom re;
        /// <summary>
        /// True while the SMTP username equals the address. returnmail clears it when the stored
        /// value contains "*", and the username checkbox handler toggles it.
        /// </summary>
        bool sameusername;
        #endregion

        #region Código previo al inicio de la ventana.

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
            this.buttonUpdate = new System.Windows.Forms.Button();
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
            this.buttonCancel.Text = "&Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(55, 266);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 15;
            this.buttonUpdate.Text = "Actualiza";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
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
            this.userMailname.Text = "Nombre user";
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
            this.checkBoxSsl.Text = "Conexión s";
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
            this.userMailCheckBox.Text = "Utilizar mail cómo usuario";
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
            this.labelSmtpPort.Text = "Puerto SMTP";
            // 
            // labelSmtpServer
            // 
            this.labelSmtpServer.AutoSize = true;
            this.labelSmtpServer.Location = new System.Drawing.Point(6, 177);
            this.labelSmtpServer.Name = "labelSmtpServer";
            this.labelSmtpServer.Size = new System.Drawing.Size(77, 13);
            this.labelSmtpServer.TabIndex = 8;
            this.labelSmtpServer.Text = "Servidor SMTP";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(6, 147);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(28, 13);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "Clave";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(20, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Nombre";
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
            this.labelSurname.Text = "Apellidos";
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
            // FormPerson2Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(226, 295);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormPerson2Update";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualiza";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormPerson2Update_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Button buttonCancel;
        private Button buttonUpdate;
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
        #endregion

        #region Código añadido posterior a la inicialización del formulario.
        /// <summary>
        /// Constructor de la clase FormPerson2Update con parámetros.
        /// </summary>
        /// <param name="recordId">Identificador interno del registro de correo remitente.</param>
        public FormPerson2Update(int recordId)
        {
            // Defaults to true so that a stored value without "*" leaves the checkbox ticked.
            sameusername = true;
            dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            // Loaded before the controls exist; Init copies it into them afterwards.
            re = dbDeviceMaster.TableEmailsFrom.GetRecord(recordId);
            InitializeComponent();
            // Routes Escape to the form's KeyPress handler whatever control has focus.
            this.KeyPreview = true;
            SetText();
            Init();
        }

        /// <summary>
        /// Inicializa los valores del formulario.
        /// </summary>
        private void Init()
        {
            // With no record, the controls keep their designer defaults.
            if (re == null)
            {
                return;
            }
            this.textBoxName.Text = re.Name;
            this.textBoxSurname.Text = re.Surname;
            // Must run before the flag test below, because returnmail is what sets sameusername to
            // false.
            this.textBoxEmail.Text = returnmail(re.Email);
            if (sameusername)
            {
                // The designer already ticks this box, so setting true raises no event. Setting
                // false below raises the checkbox handler, which also enables the username label.
                userMailCheckBox.Checked = true;
                userMailnameTBox.Enabled = false;
            }
            else
            {
                userMailCheckBox.Checked = false;
                userMailnameTBox.Enabled = true;
            }
            userMailnameTBox.Text = returnsmtpusername(re.Email);
            this.textBoxPassword.Text = re.ClearPassword;
            this.textBoxSMTPServer.Text = re.SmtpServer;
            // Checking the box raises checkBoxSsl_CheckedChanged, which puts 465 or 587 in the port
            // box, so it comes before the stored port is loaded.
            this.checkBoxSsl.Checked = re.Ssl;
            this.maskedTextBoxSMTPPort.Text = re.SmtpPort.ToString();
        }

        /// <summary>
        /// Método para retornar el mail.
        /// </summary>
        /// <param name="s"> String del mail.</param>
        /// <returns>Retorna el mail.</returns>
        private string returnmail(string s)
        {
            if (s.Contains("*"))
            {
                s = s.Substring(0, s.IndexOf("*"));
                this.sameusername = false;
            }
            return s;
        }

        /// <summary>
        /// Método para retornar el username.
        /// </summary>
        /// <param name="s">String del username.</param>
        /// <returns>Retorna el username.</returns>
        private string returnsmtpusername(string s)
        {
            if (s.Contains("*"))
            {
                s = s.Substring(s.IndexOf("*") + 1);
            }
            return s;
        }

        /// <summary>
        /// Realiza una acción en el botón de actualizar.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Trimming applies only to this check; the record later receives the untrimmed text.
            if (this.textBoxName.Text.Trim() == "" || this.textBoxSurname.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error! El nombre y los apellidos son obligatorios."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            String email;
            String emailPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]" + @"{1,3})(\]?)$";
            System.Text.RegularExpressions.Regex reEmail = new System.Text.RegularExpressions.Regex(emailPattern,System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!reEmail.IsMatch(this.textBoxEmail.Text.Trim()))
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error! El e-mail es incorrecto."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if(this.textBoxSMTPServer.Text.Trim()=="")
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error! El servidor SMTP es obligatorio."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Spaces in the "99999" mask text are removed below before parsing. For example, "587
            // " becomes 587.
            if(this.maskedTextBoxSMTPPort.Text.Trim()=="")
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error! El puerto del servidor SMTP es obligatorio."), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (userMailCheckBox.Checked)
            {
                email = textBoxEmail.Text;
            }
            else
            {
                email = textBoxEmail.Text + "*" + userMailnameTBox.Text;
            }
            // This is checked after the field checks, so field errors are reported first.
            if (re == null)
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error en la base de datos!\nConsulte con el administrador."), Language.getInstance().GetString("Error crítico"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            re.Name = this.textBoxName.Text;
            re.Surname = this.textBoxSurname.Text;
            re.Email = email;
            re.Password = this.textBoxPassword.Text;
            re.SmtpServer = this.textBoxSMTPServer.Text;
            re.SmtpPort = int.Parse(this.maskedTextBoxSMTPPort.Text.Replace(" ", ""));
            re.Ssl = this.checkBoxSsl.Checked ? true : false;
            try
            {
                // Close runs only if UpdateRecord returns normally. On any exception the form
                // stays open with the user's input. re already holds the new values in memory.
                dbDeviceMaster.TableEmailsFrom.UpdateRecord(re);
                this.Close();
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("¡Error en la base de datos!\nConsulte con el administrador."), Language.getInstance().GetString("Error crítico"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Realiza una acción en el botón de cancelar.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Realiza una acción al presionar la tecla de escape.
        /// </summary>
        void FormPerson2Update_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Método que actualiza el puerto según el valor de checkbox.
        /// </summary>
        /// <param name="sender">Objeto que recibe.</param>
        /// <param name="e">Evento que recibe.</param>
        private void checkBoxSsl_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle overwrites the port box, discarding any port the user typed: 465 when
            // checked, 587 otherwise.
            if (this.checkBoxSsl.Checked)
            {
                maskedTextBoxSMTPPort.Text = "465";
            }
            else
            {
                maskedTextBoxSMTPPort.Text = "587";
            }
        }

        /// <summary>
        /// Método que asigna el texto en el idioma seleccionado.
        /// </summary>
        private void SetText()
        {
            Language lang = Language.getInstance();
            // Labels come straight from the resource manager for the current culture, while the
            // message texts above go through GetString.
            this.Text = lang.RM.GetString("FormPerson2Update", lang.Culture);
            this.labelName.Text = lang.RM.GetString("strFormPerson2UpdateName", lang.Culture);
            this.labelSurname.Text = lang.RM.GetString("strFormPerson2UpdateSurname", lang.Culture);
            this.labelEmail.Text = lang.RM.GetString("strFormPerson2UpdateEmail", lang.Culture);
            this.userMailCheckBox.Text = lang.RM.GetString("strFormPerson2UpdateUseMailAsUsername", lang.Culture);
            this.userMailname.Text = lang.RM.GetString("strFormDeviceDetails1UpdateUsername", lang.Culture);
            this.labelPassword.Text = lang.RM.GetString("strFormPerson2UpdatePassword", lang.Culture);
            this.labelSmtpServer.Text = lang.RM.GetString("strFormPerson2UpdateSMTPserver", lang.Culture);
            this.labelSmtpPort.Text = lang.RM.GetString("strFormPerson2UpdateSmtpPort", lang.Culture);
            this.checkBoxSsl.Text = lang.RM.GetString("strFormPerson2UpdateSSL", lang.Culture);
            this.buttonUpdate.Text = lang.RM.GetString("strFormPerson2UpdateButtonUpdate", lang.Culture);
            this.buttonCancel.Text = lang.RM.GetString("strFormPerson2UpdateButtonCancel", lang.Culture);
        }

        /// <summary>
        /// When the box is ticked, the username box is disabled and takes a one-time copy of the
        /// email text. Later edits to the email are not mirrored, but Update ignores this box while
        /// it is ticked. When unticked, the box keeps its text and becomes editable.
        /// </summary>
        private void userMailCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.userMailCheckBox.Checked)
            {
                this.userMailname.Enabled = false;
                this.userMailnameTBox.Enabled = false;
                this.userMailnameTBox.Text = this.textBoxEmail.Text;
                this.sameusername = true;
            }
            else
            {
                this.userMailname.Enabled = true;
                this.userMailnameTBox.Enabled = true;
                this.sameusername = false;
            }
        }

        #endregion
    }
}
