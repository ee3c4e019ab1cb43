namespace Norvavan.Tracking
{
    using Properties;
    using System.Drawing;

    public partial class FormInitScreen : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewInitScreen = new System.Windows.Forms.DataGridView();
            this.ColumnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnControl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.labelInfo1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.buttonExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInitScreen)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewInitScreen
            // 
            this.dataGridViewInitScreen.AllowUserToAddRows = false;
            this.dataGridViewInitScreen.AllowUserToDeleteRows = false;
            this.dataGridViewInitScreen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInitScreen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnImage,
            this.ColumnControl,
            this.ColumnStatus});
            this.dataGridViewInitScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewInitScreen.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewInitScreen.Name = "dataGridViewInitScreen";
            this.dataGridViewInitScreen.RowHeadersVisible = false;
            this.dataGridViewInitScreen.Size = new System.Drawing.Size(531, 246);
            this.dataGridViewInitScreen.TabIndex = 0;
            // 
            // ColumnImage
            // 
            this.ColumnImage.HeaderText = "";
            this.ColumnImage.Name = "ColumnImage";
            this.ColumnImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnImage.Visible = false;
            this.ColumnImage.Width = 50;
            // 
            // ColumnControl
            // 
            this.ColumnControl.HeaderText = "Denetim";
            this.ColumnControl.Name = "ColumnControl";
            this.ColumnControl.Width = 400;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.HeaderText = "Durum";
            this.ColumnStatus.Name = "ColumnStatus";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(531, 310);
            this.splitContainer1.SplitterDistance = 32;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.labelInfo1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.progressBar1);
            this.splitContainer3.Size = new System.Drawing.Size(531, 32);
            this.splitContainer3.SplitterDistance = 375;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 1;
            // 
            // labelInfo1
            // 
            this.labelInfo1.AutoSize = true;
            this.labelInfo1.Location = new System.Drawing.Point(1, 6);
            this.labelInfo1.Name = "labelInfo1";
            this.labelInfo1.Size = new System.Drawing.Size(429, 15);
            this.labelInfo1.TabIndex = 0;
            this.labelInfo1.Text = "Lütfen uygulama ile ilgli denetimlerin sonuçlarını bekleyiniz...";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(155, 32);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dataGridViewInitScreen);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonExit);
            this.splitContainer2.Size = new System.Drawing.Size(531, 274);
            this.splitContainer2.SplitterDistance = 246;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 1;
            // 
            // buttonExit
            // 
            this.buttonExit.Enabled = false;
            this.buttonExit.Location = new System.Drawing.Point(444, 5);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 1;
            this.buttonExit.Text = "Çıkış";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new global::System.EventHandler(this.buttonExit_Click);
            // 
            // FormInitScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 310);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormInitScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInitScreen_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInitScreen)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewInitScreen;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelInfo1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.DataGridViewImageColumn ColumnImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private bool _close;

        private InitStatus _controlSqlServerConnection;
        public InitStatus ControlSqlServerConnection
        {
            get { return _controlSqlServerConnection; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlSqlServerConnection = value)); return; }
                _controlSqlServerConnection = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowSqlServerConnection.Cells[0].Value = Resources.wait;
                        _rowSqlServerConnection.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowSqlServerConnection.Cells[0].Value = Resources.done;
                        _rowSqlServerConnection.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowSqlServerConnection.Cells[0].Value = Resources.error;
                        _rowSqlServerConnection.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlSqlServerPermission;
        public InitStatus ControlSqlServerPermission
        {
            get { return _controlSqlServerPermission; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlSqlServerPermission = value)); return; }
                _controlSqlServerPermission = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowSqlServerPermission.Cells[0].Value = Resources.wait;
                        _rowSqlServerPermission.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowSqlServerPermission.Cells[0].Value = Resources.done;
                        _rowSqlServerPermission.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowSqlServerPermission.Cells[0].Value = Resources.error;
                        _rowSqlServerPermission.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlMasterDatabase;
        public InitStatus ControlMasterDatabase
        {
            get { return _controlMasterDatabase; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlMasterDatabase = value)); return; }
                _controlMasterDatabase = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowMasterDatabase.Cells[0].Value = Resources.wait;
                        _rowMasterDatabase.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowMasterDatabase.Cells[0].Value = Resources.done;
                        _rowMasterDatabase.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowMasterDatabase.Cells[0].Value = Resources.error;
                        _rowMasterDatabase.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlHostRegister;
        public InitStatus ControlHostRegister
        {
            get { return _controlHostRegister; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlHostRegister = value)); return; }
                _controlHostRegister = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowHostRegister.Cells[0].Value = Resources.wait;
                        _rowHostRegister.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowHostRegister.Cells[0].Value = Resources.done;
                        _rowHostRegister.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowHostRegister.Cells[0].Value = Resources.error;
                        _rowHostRegister.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlDeviceDatabase;
        public InitStatus ControlDeviceDatabase
        {
            get { return _controlDeviceDatabase; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlDeviceDatabase = value)); return; }
                _controlDeviceDatabase = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowDeviceDatabase.Cells[0].Value = Resources.wait;
                        _rowDeviceDatabase.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowDeviceDatabase.Cells[0].Value = Resources.done;
                        _rowDeviceDatabase.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowDeviceDatabase.Cells[0].Value = Resources.error;
                        _rowDeviceDatabase.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlNewYearDatabase;
        public InitStatus ControlNewYearDatabase
        {
            get { return _controlNewYearDatabase; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlNewYearDatabase = value)); return; }
                _controlNewYearDatabase = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowNewYearDatabase.Cells[0].Value = Resources.wait;
                        _rowNewYearDatabase.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowNewYearDatabase.Cells[0].Value = Resources.done;
                        _rowNewYearDatabase.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowNewYearDatabase.Cells[0].Value = Resources.error;
                        _rowNewYearDatabase.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlEnergyMeterDin01Records;
        public InitStatus ControlDeviceRecordsEA
        {
            get { return _controlEnergyMeterDin01Records; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlDeviceRecordsEA = value)); return; }
                _controlEnergyMeterDin01Records = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowDeviceRecordsEA.Cells[0].Value = Resources.wait;
                        _rowDeviceRecordsEA.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowDeviceRecordsEA.Cells[0].Value = Resources.done;
                        _rowDeviceRecordsEA.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowDeviceRecordsEA.Cells[0].Value = Resources.error;
                        _rowDeviceRecordsEA.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlVarko12Records;
        public InitStatus ControlDeviceRecordsV12
        {
            get { return _controlVarko12Records; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlDeviceRecordsV12 = value)); return; }
                _controlVarko12Records = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowDeviceRecordsV12.Cells[0].Value = Resources.wait;
                        _rowDeviceRecordsV12.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowDeviceRecordsV12.Cells[0].Value = Resources.done;
                        _rowDeviceRecordsV12.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowDeviceRecordsV12.Cells[0].Value = Resources.error;
                        _rowDeviceRecordsV12.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlProgramVersion;
        public InitStatus ControlProgramVersion
        {
            get { return _controlProgramVersion; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlProgramVersion = value)); return; }
                _controlProgramVersion = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowProgramVersion.Cells[0].Value = Resources.wait;
                        _rowProgramVersion.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowProgramVersion.Cells[0].Value = Resources.done;
                        _rowProgramVersion.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowProgramVersion.Cells[0].Value = Resources.error;
                        _rowProgramVersion.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private InitStatus _controlOthers;
        public InitStatus ControlOthers
        {
            get { return _controlOthers; }
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => ControlOthers = value)); return; }
                _controlOthers = value;
                switch (value)
                {
                    case InitStatus.WAITING:
                        _rowOthers.Cells[0].Value = Resources.wait;
                        _rowOthers.Cells[2].Value = Language.getInstance().GetString("uygulama başlatılmadan önce cache veri tabanı kurulum ve bakım işlemlerini gerçekleştirmek");
                        break;
                    case InitStatus.DONE:
                        _rowOthers.Cells[0].Value = Resources.done;
                        _rowOthers.Cells[2].Value = Language.getInstance().GetString("Başarılı");
                        break;
                    case InitStatus.ERROR:
                        _rowOthers.Cells[0].Value = Resources.error;
                        _rowOthers.Cells[2].Value = Language.getInstance().GetString("Başarısız");
                        break;
                }
            }
        }

        private System.Windows.Forms.DataGridViewRow _rowSqlServerConnection;
        private System.Windows.Forms.DataGridViewRow _rowSqlServerPermission;
        private System.Windows.Forms.DataGridViewRow _rowMasterDatabase;
        private System.Windows.Forms.DataGridViewRow _rowHostRegister;
        private System.Windows.Forms.DataGridViewRow _rowDeviceDatabase;
        private System.Windows.Forms.DataGridViewRow _rowNewYearDatabase;
        private System.Windows.Forms.DataGridViewRow _rowDeviceRecordsEA;
        private System.Windows.Forms.DataGridViewRow _rowDeviceRecordsV12;
        private System.Windows.Forms.DataGridViewRow _rowProgramVersion;
        private System.Windows.Forms.DataGridViewRow _rowOthers;

        public bool InitCompleted
        {
            set
            {
                if (InvokeRequired) { Invoke(new System.Action(() => InitCompleted = value)); return; }
                progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
                progressBar1.Value = progressBar1.Maximum;
                if (value)
                {
                    if (_controlSqlServerConnection == InitStatus.ERROR || _controlSqlServerPermission == InitStatus.ERROR || _controlMasterDatabase == InitStatus.ERROR || _controlHostRegister == InitStatus.ERROR || _controlDeviceDatabase == InitStatus.ERROR || _controlNewYearDatabase == InitStatus.ERROR || _controlEnergyMeterDin01Records == InitStatus.ERROR || _controlVarko12Records == InitStatus.ERROR || _controlOthers == InitStatus.ERROR)
                    {
                        labelInfo1.Text = "";
                        buttonExit.Enabled = true;
                        return;
                    }

                    buttonExit.Enabled = false;
                    _close = true;
                    Program.InitControl = true;
                    Close();
                }
            }
        }

        private static FormInitScreen _instance;

        public static FormInitScreen GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FormInitScreen();
            }
            return _instance;
        }

        public static void NewInstance()
        {
            if (_instance != null)
            {
                _instance.Dispose();
            }
            _instance = new FormInitScreen();
        }

        public void SetText()
        {
            dataGridViewInitScreen.Columns[1].HeaderText = Language.getInstance().GetString("Denetim");
            dataGridViewInitScreen.Columns[2].HeaderText = Language.getInstance().GetString("Durum");
            labelInfo1.Text = Language.getInstance().GetString("Lütfen uygulama ile ilgli denetimlerin sonuçlarını bekleyiniz...");
            labelInfo1.Text += "\r\n" + Language.getInstance().GetString("Eğer sonuçlar hatalı ise 'Çıkış' düğmesine basarak uygulamayı kapatabilirsiniz.");
            buttonExit.Text = Language.getInstance().GetString("Çıkış");
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void FormInitScreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = !_close;
                return;
            }
            e.Cancel = false;
        }
    }
}
