namespace Norvavan.Tracking
{
    partial class FormVirtualDeviceReport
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelUstMenu = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelDateRange = new System.Windows.Forms.Panel();
            this.comboBoxEnergyType2 = new System.Windows.Forms.ComboBox();
            this.labelEnergyType2 = new System.Windows.Forms.Label();
            this.comboBoxPhase = new System.Windows.Forms.ComboBox();
            this.labelPhase = new System.Windows.Forms.Label();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.labelStartDate = new System.Windows.Forms.Label();
            this.panelPeriodic = new System.Windows.Forms.Panel();
            this.labelYear = new System.Windows.Forms.Label();
            this.labelMonth = new System.Windows.Forms.Label();
            this.labelEnergyType = new System.Windows.Forms.Label();
            this.comboBoxEnergyType = new System.Windows.Forms.ComboBox();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxReportType = new System.Windows.Forms.ComboBox();
            this.labelReportType = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewDeviceList2 = new System.Windows.Forms.DataGridView();
            this.ColumnDeviceId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeviceDescription2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonCreateReport = new System.Windows.Forms.Button();
            this.dataGridViewEnergyReportDateRange = new System.Windows.Forms.DataGridView();
            this.ColumnDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEndIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnConsuption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewEnergyReportDaily = new System.Windows.Forms.DataGridView();
            this.ColumnDevices = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotal1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotal2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer0 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelUstMenu.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelDateRange.SuspendLayout();
            this.panelPeriodic.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnergyReportDateRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnergyReportDaily)).BeginInit();
            this.splitContainer0.Panel1.SuspendLayout();
            this.splitContainer0.Panel2.SuspendLayout();
            this.splitContainer0.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelUstMenu);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewEnergyReportDateRange);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewEnergyReportDaily);
            this.splitContainer1.Size = new System.Drawing.Size(1022, 346);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelUstMenu
            // 
            this.panelUstMenu.Controls.Add(this.splitContainer2);
            this.panelUstMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUstMenu.Location = new System.Drawing.Point(0, 0);
            this.panelUstMenu.Name = "panelUstMenu";
            this.panelUstMenu.Size = new System.Drawing.Size(1022, 161);
            this.panelUstMenu.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panelDateRange);
            this.splitContainer2.Panel1.Controls.Add(this.panelPeriodic);
            this.splitContainer2.Panel1.Controls.Add(this.comboBoxReportType);
            this.splitContainer2.Panel1.Controls.Add(this.labelReportType);
            this.splitContainer2.Panel1.Controls.Add(this.labelInfo);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1022, 161);
            this.splitContainer2.SplitterDistance = 597;
            this.splitContainer2.TabIndex = 0;
            // 
            // panelDateRange
            // 
            this.panelDateRange.Controls.Add(this.comboBoxEnergyType2);
            this.panelDateRange.Controls.Add(this.labelEnergyType2);
            this.panelDateRange.Controls.Add(this.comboBoxPhase);
            this.panelDateRange.Controls.Add(this.labelPhase);
            this.panelDateRange.Controls.Add(this.dateTimePickerEndDate);
            this.panelDateRange.Controls.Add(this.dateTimePickerStartDate);
            this.panelDateRange.Controls.Add(this.labelEndDate);
            this.panelDateRange.Controls.Add(this.labelStartDate);
            this.panelDateRange.Location = new System.Drawing.Point(28, 63);
            this.panelDateRange.Name = "panelDateRange";
            this.panelDateRange.Size = new System.Drawing.Size(435, 87);
            this.panelDateRange.TabIndex = 10;
            // 
            // comboBoxEnergyType2
            // 
            this.comboBoxEnergyType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnergyType2.FormattingEnabled = true;
            this.comboBoxEnergyType2.Location = new System.Drawing.Point(286, 36);
            this.comboBoxEnergyType2.Name = "comboBoxEnergyType2";
            this.comboBoxEnergyType2.Size = new System.Drawing.Size(125, 21);
            this.comboBoxEnergyType2.TabIndex = 7;
            // 
            // labelEnergyType2
            // 
            this.labelEnergyType2.AutoSize = true;
            this.labelEnergyType2.Location = new System.Drawing.Point(231, 40);
            this.labelEnergyType2.Name = "labelEnergyType2";
            this.labelEnergyType2.Size = new System.Drawing.Size(33, 13);
            this.labelEnergyType2.TabIndex = 6;
            this.labelEnergyType2.Text = "label7";
            // 
            // comboBoxPhase
            // 
            this.comboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhase.FormattingEnabled = true;
            this.comboBoxPhase.Items.AddRange(new object[] {
            "ABC",
            "A",
            "B",
            "C"});
            this.comboBoxPhase.Location = new System.Drawing.Point(286, 10);
            this.comboBoxPhase.Name = "comboBoxPhase";
            this.comboBoxPhase.Size = new System.Drawing.Size(125, 21);
            this.comboBoxPhase.TabIndex = 5;
            // 
            // labelPhase
            // 
            this.labelPhase.AutoSize = true;
            this.labelPhase.Location = new System.Drawing.Point(231, 12);
            this.labelPhase.Name = "labelPhase";
            this.labelPhase.Size = new System.Drawing.Size(24, 13);
            this.labelPhase.TabIndex = 4;
            this.labelPhase.Text = "label";
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.CustomFormat = "dd/MM/yyyy  hh:mm  tt";
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(100, 37);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(125, 20);
            this.dateTimePickerEndDate.TabIndex = 3;
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.CustomFormat = "dd/MM/yyyy  hh:mm  tt";
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(100, 11);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(125, 20);
            this.dateTimePickerStartDate.TabIndex = 2;
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(4, 40);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(55, 13);
            this.labelEndDate.TabIndex = 1;
            this.labelEndDate.Text = "labelEnd";
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(4, 14);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(82, 13);
            this.labelStartDate.TabIndex = 0;
            this.labelStartDate.Text = "labelStartDate";
            // 
            // panelPeriodic
            // 
            this.panelPeriodic.Controls.Add(this.labelYear);
            this.panelPeriodic.Controls.Add(this.labelMonth);
            this.panelPeriodic.Controls.Add(this.labelEnergyType);
            this.panelPeriodic.Controls.Add(this.comboBoxEnergyType);
            this.panelPeriodic.Controls.Add(this.comboBoxYear);
            this.panelPeriodic.Controls.Add(this.comboBoxMonth);
            this.panelPeriodic.Location = new System.Drawing.Point(28, 63);
            this.panelPeriodic.Name = "panelPeriodic";
            this.panelPeriodic.Size = new System.Drawing.Size(200, 100);
            this.panelPeriodic.TabIndex = 9;
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.Location = new System.Drawing.Point(3, 12);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(18, 13);
            this.labelYear.TabIndex = 1;
            this.labelYear.Text = "label2";
            // 
            // labelMonth
            // 
            this.labelMonth.AutoSize = true;
            this.labelMonth.Location = new System.Drawing.Point(3, 40);
            this.labelMonth.Name = "labelMonth";
            this.labelMonth.Size = new System.Drawing.Size(19, 13);
            this.labelMonth.TabIndex = 2;
            this.labelMonth.Text = "label4";
            // 
            // labelEnergyType
            // 
            this.labelEnergyType.AutoSize = true;
            this.labelEnergyType.Location = new System.Drawing.Point(3, 69);
            this.labelEnergyType.Name = "labelEnergyType";
            this.labelEnergyType.Size = new System.Drawing.Size(33, 13);
            this.labelEnergyType.TabIndex = 3;
            this.labelEnergyType.Text = "label6";
            // 
            // comboBoxEnergyType
            // 
            this.comboBoxEnergyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnergyType.FormattingEnabled = true;
            this.comboBoxEnergyType.Location = new System.Drawing.Point(73, 66);
            this.comboBoxEnergyType.Name = "comboBoxEnergyType";
            this.comboBoxEnergyType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEnergyType.TabIndex = 6;
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.FormattingEnabled = true;
            this.comboBoxYear.Location = new System.Drawing.Point(73, 9);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(121, 21);
            this.comboBoxYear.TabIndex = 4;
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.FormattingEnabled = true;
            this.comboBoxMonth.Location = new System.Drawing.Point(73, 37);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMonth.TabIndex = 5;
            // 
            // comboBoxReportType
            // 
            this.comboBoxReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReportType.FormattingEnabled = true;
            this.comboBoxReportType.Items.AddRange(new object[] {
            "1",
            "2"});
            this.comboBoxReportType.Location = new System.Drawing.Point(99, 35);
            this.comboBoxReportType.Name = "comboBoxReportType";
            this.comboBoxReportType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxReportType.TabIndex = 8;
            this.comboBoxReportType.SelectedIndexChanged += new System.EventHandler(this.comboBoxReportType_SelectedIndexChanged);
            // 
            // labelReportType
            // 
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new System.Drawing.Point(29, 38);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new System.Drawing.Size(61, 13);
            this.labelReportType.TabIndex = 7;
            this.labelReportType.Text = "labelMonth";
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(3, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(307, 13);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Cihaz secimi cihaz listesinde cift tiklama ile yapilmaktadir";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.dataGridViewDeviceList2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.buttonCreateReport);
            this.splitContainer3.Size = new System.Drawing.Size(421, 161);
            this.splitContainer3.SplitterDistance = 132;
            this.splitContainer3.TabIndex = 0;
            // 
            // dataGridViewDeviceList2
            // 
            this.dataGridViewDeviceList2.AllowUserToAddRows = false;
            this.dataGridViewDeviceList2.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceList2.AllowUserToOrderColumns = true;
            this.dataGridViewDeviceList2.AllowUserToResizeColumns = false;
            this.dataGridViewDeviceList2.AllowUserToResizeRows = false;
            this.dataGridViewDeviceList2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceList2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDeviceList2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDeviceId2,
            this.ColumnDeviceDescription2,
            this.ColumnType2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDeviceList2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDeviceList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList2.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDeviceList2.Name = "dataGridViewDeviceList2";
            this.dataGridViewDeviceList2.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDeviceList2.RowHeadersVisible = false;
            this.dataGridViewDeviceList2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList2.ShowCellToolTips = false;
            this.dataGridViewDeviceList2.Size = new System.Drawing.Size(421, 132);
            this.dataGridViewDeviceList2.TabIndex = 2;
            // 
            // ColumnDeviceId2
            // 
            this.ColumnDeviceId2.HeaderText = "A";
            this.ColumnDeviceId2.Name = "ColumnDeviceId2";
            this.ColumnDeviceId2.ReadOnly = true;
            this.ColumnDeviceId2.Visible = false;
            // 
            // ColumnDeviceDescription2
            // 
            this.ColumnDeviceDescription2.HeaderText = "Cihaz";
            this.ColumnDeviceDescription2.Name = "ColumnDeviceDescription2";
            this.ColumnDeviceDescription2.ReadOnly = true;
            this.ColumnDeviceDescription2.Width = 300;
            // 
            // ColumnType2
            // 
            this.ColumnType2.HeaderText = "Tip";
            this.ColumnType2.Name = "ColumnType2";
            this.ColumnType2.ReadOnly = true;
            // 
            // buttonCreateReport
            // 
            this.buttonCreateReport.Location = new System.Drawing.Point(313, 2);
            this.buttonCreateReport.Name = "buttonCreateReport";
            this.buttonCreateReport.Size = new System.Drawing.Size(96, 23);
            this.buttonCreateReport.TabIndex = 0;
            this.buttonCreateReport.Text = "buttonCreateReport";
            this.buttonCreateReport.UseVisualStyleBackColor = true;
            this.buttonCreateReport.Click += new System.EventHandler(this.buttonCreateReport_Click);
            // 
            // dataGridViewEnergyReportDateRange
            // 
            this.dataGridViewEnergyReportDateRange.AllowUserToAddRows = false;
            this.dataGridViewEnergyReportDateRange.AllowUserToDeleteRows = false;
            this.dataGridViewEnergyReportDateRange.AllowUserToResizeRows = false;
            this.dataGridViewEnergyReportDateRange.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEnergyReportDateRange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEnergyReportDateRange.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDevice,
            this.ColumnStartIndex,
            this.ColumnEndIndex,
            this.ColumnConsuption});
            this.dataGridViewEnergyReportDateRange.Location = new System.Drawing.Point(314, 3);
            this.dataGridViewEnergyReportDateRange.Name = "dataGridViewEnergyReportDateRange";
            this.dataGridViewEnergyReportDateRange.RowHeadersVisible = false;
            this.dataGridViewEnergyReportDateRange.Size = new System.Drawing.Size(609, 181);
            this.dataGridViewEnergyReportDateRange.TabIndex = 1;
            // 
            // ColumnDevice
            // 
            this.ColumnDevice.HeaderText = "Device";
            this.ColumnDevice.Name = "ColumnDevice";
            this.ColumnDevice.Width = 200;
            // 
            // ColumnStartIndex
            // 
            this.ColumnStartIndex.HeaderText = "StartIndex";
            this.ColumnStartIndex.Name = "ColumnStartIndex";
            // 
            // ColumnEndIndex
            // 
            this.ColumnEndIndex.HeaderText = "EndIndex";
            this.ColumnEndIndex.Name = "ColumnEndIndex";
            // 
            // ColumnConsuption
            // 
            this.ColumnConsuption.HeaderText = "Consuption";
            this.ColumnConsuption.Name = "ColumnConsuption";
            // 
            // dataGridViewEnergyReportDaily
            // 
            this.dataGridViewEnergyReportDaily.AllowUserToAddRows = false;
            this.dataGridViewEnergyReportDaily.AllowUserToDeleteRows = false;
            this.dataGridViewEnergyReportDaily.AllowUserToResizeRows = false;
            this.dataGridViewEnergyReportDaily.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEnergyReportDaily.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewEnergyReportDaily.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEnergyReportDaily.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDevices,
            this.ColumnDay1,
            this.ColumnDay2,
            this.ColumnDay3,
            this.ColumnDay4,
            this.ColumnDay5,
            this.ColumnDay6,
            this.ColumnDay7,
            this.ColumnDay8,
            this.ColumnDay9,
            this.ColumnDay10,
            this.ColumnDay11,
            this.ColumnDay12,
            this.ColumnDay13,
            this.ColumnDay14,
            this.ColumnDay15,
            this.ColumnDay16,
            this.ColumnDay17,
            this.ColumnDay18,
            this.ColumnDay19,
            this.ColumnDay20,
            this.ColumnDay21,
            this.ColumnDay22,
            this.ColumnDay23,
            this.ColumnDay24,
            this.ColumnDay25,
            this.ColumnDay26,
            this.ColumnDay27,
            this.ColumnDay28,
            this.ColumnDay29,
            this.ColumnDay30,
            this.ColumnDay31,
            this.ColumnTotal1,
            this.ColumnTotal2});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEnergyReportDaily.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewEnergyReportDaily.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEnergyReportDaily.Name = "dataGridViewEnergyReportDaily";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEnergyReportDaily.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewEnergyReportDaily.RowHeadersVisible = false;
            this.dataGridViewEnergyReportDaily.Size = new System.Drawing.Size(283, 181);
            this.dataGridViewEnergyReportDaily.TabIndex = 0;
            // 
            // ColumnDevices
            // 
            this.ColumnDevices.HeaderText = "Column1";
            this.ColumnDevices.Name = "ColumnDevices";
            this.ColumnDevices.Width = 200;
            // 
            // ColumnDay1
            // 
            this.ColumnDay1.HeaderText = "";
            this.ColumnDay1.Name = "ColumnDay1";
            // 
            // ColumnDay2
            // 
            this.ColumnDay2.HeaderText = "";
            this.ColumnDay2.Name = "ColumnDay2";
            // 
            // ColumnDay3
            // 
            this.ColumnDay3.HeaderText = "";
            this.ColumnDay3.Name = "ColumnDay3";
            // 
            // ColumnDay4
            // 
            this.ColumnDay4.HeaderText = "";
            this.ColumnDay4.Name = "ColumnDay4";
            // 
            // ColumnDay5
            // 
            this.ColumnDay5.HeaderText = "";
            this.ColumnDay5.Name = "ColumnDay5";
            // 
            // ColumnDay6
            // 
            this.ColumnDay6.HeaderText = "";
            this.ColumnDay6.Name = "ColumnDay6";
            // 
            // ColumnDay7
            // 
            this.ColumnDay7.HeaderText = "";
            this.ColumnDay7.Name = "ColumnDay7";
            // 
            // ColumnDay8
            // 
            this.ColumnDay8.HeaderText = "";
            this.ColumnDay8.Name = "ColumnDay8";
            // 
            // ColumnDay9
            // 
            this.ColumnDay9.HeaderText = "";
            this.ColumnDay9.Name = "ColumnDay9";
            // 
            // ColumnDay10
            // 
            this.ColumnDay10.HeaderText = "";
            this.ColumnDay10.Name = "ColumnDay10";
            // 
            // ColumnDay11
            // 
            this.ColumnDay11.HeaderText = "";
            this.ColumnDay11.Name = "ColumnDay11";
            // 
            // ColumnDay12
            // 
            this.ColumnDay12.HeaderText = "";
            this.ColumnDay12.Name = "ColumnDay12";
            // 
            // ColumnDay13
            // 
            this.ColumnDay13.HeaderText = "";
            this.ColumnDay13.Name = "ColumnDay13";
            // 
            // ColumnDay14
            // 
            this.ColumnDay14.HeaderText = "";
            this.ColumnDay14.Name = "ColumnDay14";
            // 
            // ColumnDay15
            // 
            this.ColumnDay15.HeaderText = "";
            this.ColumnDay15.Name = "ColumnDay15";
            // 
            // ColumnDay16
            // 
            this.ColumnDay16.HeaderText = "";
            this.ColumnDay16.Name = "ColumnDay16";
            // 
            // ColumnDay17
            // 
            this.ColumnDay17.HeaderText = "";
            this.ColumnDay17.Name = "ColumnDay17";
            // 
            // ColumnDay18
            // 
            this.ColumnDay18.HeaderText = "";
            this.ColumnDay18.Name = "ColumnDay18";
            // 
            // ColumnDay19
            // 
            this.ColumnDay19.HeaderText = "";
            this.ColumnDay19.Name = "ColumnDay19";
            // 
            // ColumnDay20
            // 
            this.ColumnDay20.HeaderText = "";
            this.ColumnDay20.Name = "ColumnDay20";
            // 
            // ColumnDay21
            // 
            this.ColumnDay21.HeaderText = "";
            this.ColumnDay21.Name = "ColumnDay21";
            // 
            // ColumnDay22
            // 
            this.ColumnDay22.HeaderText = "";
            this.ColumnDay22.Name = "ColumnDay22";
            // 
            // ColumnDay23
            // 
            this.ColumnDay23.HeaderText = "";
            this.ColumnDay23.Name = "ColumnDay23";
            // 
            // ColumnDay24
            // 
            this.ColumnDay24.HeaderText = "";
            this.ColumnDay24.Name = "ColumnDay24";
            // 
            // ColumnDay25
            // 
            this.ColumnDay25.HeaderText = "";
            this.ColumnDay25.Name = "ColumnDay25";
            // 
            // ColumnDay26
            // 
            this.ColumnDay26.HeaderText = "";
            this.ColumnDay26.Name = "ColumnDay26";
            // 
            // ColumnDay27
            // 
            this.ColumnDay27.HeaderText = "";
            this.ColumnDay27.Name = "ColumnDay27";
            // 
            // ColumnDay28
            // 
            this.ColumnDay28.HeaderText = "";
            this.ColumnDay28.Name = "ColumnDay28";
            // 
            // ColumnDay29
            // 
            this.ColumnDay29.HeaderText = "";
            this.ColumnDay29.Name = "ColumnDay29";
            // 
            // ColumnDay30
            // 
            this.ColumnDay30.HeaderText = "";
            this.ColumnDay30.Name = "ColumnDay30";
            // 
            // ColumnDay31
            // 
            this.ColumnDay31.HeaderText = "";
            this.ColumnDay31.Name = "ColumnDay31";
            // 
            // ColumnTotal1
            // 
            this.ColumnTotal1.HeaderText = "Column1";
            this.ColumnTotal1.Name = "ColumnTotal1";
            // 
            // ColumnTotal2
            // 
            this.ColumnTotal2.HeaderText = "Column1";
            this.ColumnTotal2.Name = "ColumnTotal2";
            this.ColumnTotal2.Width = 250;
            // 
            // splitContainer0
            // 
            this.splitContainer0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer0.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer0.IsSplitterFixed = true;
            this.splitContainer0.Location = new System.Drawing.Point(0, 0);
            this.splitContainer0.Name = "splitContainer0";
            this.splitContainer0.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer0.Panel1
            // 
            this.splitContainer0.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer0.Panel2
            // 
            this.splitContainer0.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer0.Size = new System.Drawing.Size(1022, 379);
            this.splitContainer0.SplitterDistance = 346;
            this.splitContainer0.TabIndex = 2;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.labelStatus);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.buttonSaveAs);
            this.splitContainer4.Size = new System.Drawing.Size(1022, 29);
            this.splitContainer4.SplitterDistance = 597;
            this.splitContainer4.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(19, 8);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(37, 13);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "label1";
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Location = new System.Drawing.Point(313, 3);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(96, 23);
            this.buttonSaveAs.TabIndex = 1;
            this.buttonSaveAs.Text = "buttonSaveAs";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // FormVirtualDeviceReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 379);
            this.Controls.Add(this.splitContainer0);
            this.Name = "FormVirtualDeviceReport";
            this.Text = "FormVirtualDeviceReport";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelUstMenu.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panelDateRange.ResumeLayout(false);
            this.panelDateRange.PerformLayout();
            this.panelPeriodic.ResumeLayout(false);
            this.panelPeriodic.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnergyReportDateRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEnergyReportDaily)).EndInit();
            this.splitContainer0.Panel1.ResumeLayout(false);
            this.splitContainer0.Panel2.ResumeLayout(false);
            this.splitContainer0.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelUstMenu;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ComboBox comboBoxEnergyType;
        private System.Windows.Forms.ComboBox comboBoxMonth;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.Label labelEnergyType;
        private System.Windows.Forms.Label labelMonth;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button buttonCreateReport;
        private System.Windows.Forms.DataGridView dataGridViewEnergyReportDaily;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay8;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay9;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay10;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay11;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay15;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay16;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay17;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay18;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay19;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay20;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay21;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay22;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay23;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay24;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay25;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay26;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay27;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay28;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay29;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDay31;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotal1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotal2;
        private System.Windows.Forms.SplitContainer splitContainer0;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.DataGridView dataGridViewDeviceList2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDeviceId2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDeviceDescription2;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnType2;
        private System.Windows.Forms.Panel panelDateRange;
        private System.Windows.Forms.Panel panelPeriodic;
        private System.Windows.Forms.ComboBox comboBoxReportType;
        private System.Windows.Forms.Label labelReportType;
        private System.Windows.Forms.Label labelEndDate;
        private System.Windows.Forms.Label labelStartDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.ComboBox comboBoxPhase;
        private System.Windows.Forms.Label labelPhase;
        private System.Windows.Forms.DataGridView dataGridViewEnergyReportDateRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStartIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEndIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnConsuption;
        private System.Windows.Forms.ComboBox comboBoxEnergyType2;
        private System.Windows.Forms.Label labelEnergyType2;
    }
}
