using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Norvavan.Tracking
{
    public partial class FormStatisticsEA_2 : Form
    {
        #region Designer

        /// <summary>
        /// Designer-generated layout; event handlers wired here must exist in the other partial
        /// file.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.dataGridViewCompensation = new System.Windows.Forms.DataGridView();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportInductive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnImportCapacitive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExportActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExportInductive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExportCapacitive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainerTabPage4Layer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTab4Layer4 = new System.Windows.Forms.SplitContainer();
            this.label147 = new System.Windows.Forms.Label();
            this.label148 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.label143 = new System.Windows.Forms.Label();
            this.label144 = new System.Windows.Forms.Label();
            this.label145 = new System.Windows.Forms.Label();
            this.label146 = new System.Windows.Forms.Label();
            this.label139 = new System.Windows.Forms.Label();
            this.label140 = new System.Windows.Forms.Label();
            this.label141 = new System.Windows.Forms.Label();
            this.label142 = new System.Windows.Forms.Label();
            this.label137 = new System.Windows.Forms.Label();
            this.label138 = new System.Windows.Forms.Label();
            this.label136 = new System.Windows.Forms.Label();
            this.label135 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.label133 = new System.Windows.Forms.Label();
            this.currentGroupBox = new System.Windows.Forms.GroupBox();
            this.label130 = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.ThdcP3 = new System.Windows.Forms.TextBox();
            this.label132 = new System.Windows.Forms.Label();
            this.hdc27P3 = new System.Windows.Forms.TextBox();
            this.hdc31P3 = new System.Windows.Forms.TextBox();
            this.hdc29P3 = new System.Windows.Forms.TextBox();
            this.hdc25P3 = new System.Windows.Forms.TextBox();
            this.hdc23P3 = new System.Windows.Forms.TextBox();
            this.hdc21P3 = new System.Windows.Forms.TextBox();
            this.hdc15P3 = new System.Windows.Forms.TextBox();
            this.hdc19P3 = new System.Windows.Forms.TextBox();
            this.hdc17P3 = new System.Windows.Forms.TextBox();
            this.hdc13P3 = new System.Windows.Forms.TextBox();
            this.hdc11P3 = new System.Windows.Forms.TextBox();
            this.hdc09P3 = new System.Windows.Forms.TextBox();
            this.hdc01P3 = new System.Windows.Forms.TextBox();
            this.hdc07P3 = new System.Windows.Forms.TextBox();
            this.hdc05P3 = new System.Windows.Forms.TextBox();
            this.hdc03P3 = new System.Windows.Forms.TextBox();
            this.ThdcP2 = new System.Windows.Forms.TextBox();
            this.hdc27P2 = new System.Windows.Forms.TextBox();
            this.hdc31P2 = new System.Windows.Forms.TextBox();
            this.hdc29P2 = new System.Windows.Forms.TextBox();
            this.hdc25P2 = new System.Windows.Forms.TextBox();
            this.hdc23P2 = new System.Windows.Forms.TextBox();
            this.hdc21P2 = new System.Windows.Forms.TextBox();
            this.hdc15P2 = new System.Windows.Forms.TextBox();
            this.hdc19P2 = new System.Windows.Forms.TextBox();
            this.hdc17P2 = new System.Windows.Forms.TextBox();
            this.hdc13P2 = new System.Windows.Forms.TextBox();
            this.hdc11P2 = new System.Windows.Forms.TextBox();
            this.hdc09P2 = new System.Windows.Forms.TextBox();
            this.hdc01P2 = new System.Windows.Forms.TextBox();
            this.hdc07P2 = new System.Windows.Forms.TextBox();
            this.hdc05P2 = new System.Windows.Forms.TextBox();
            this.hdc03P2 = new System.Windows.Forms.TextBox();
            this.ThdcP1 = new System.Windows.Forms.TextBox();
            this.hdc27P1 = new System.Windows.Forms.TextBox();
            this.hdc31P1 = new System.Windows.Forms.TextBox();
            this.hdc29P1 = new System.Windows.Forms.TextBox();
            this.hdc25P1 = new System.Windows.Forms.TextBox();
            this.hdc23P1 = new System.Windows.Forms.TextBox();
            this.hdc21P1 = new System.Windows.Forms.TextBox();
            this.hdc15P1 = new System.Windows.Forms.TextBox();
            this.hdc19P1 = new System.Windows.Forms.TextBox();
            this.hdc17P1 = new System.Windows.Forms.TextBox();
            this.hdc13P1 = new System.Windows.Forms.TextBox();
            this.hdc11P1 = new System.Windows.Forms.TextBox();
            this.hdc09P1 = new System.Windows.Forms.TextBox();
            this.hdc01P1 = new System.Windows.Forms.TextBox();
            this.hdc07P1 = new System.Windows.Forms.TextBox();
            this.hdc05P1 = new System.Windows.Forms.TextBox();
            this.hdc03P1 = new System.Windows.Forms.TextBox();
            this.voltageGroupBox = new System.Windows.Forms.GroupBox();
            this.label129 = new System.Windows.Forms.Label();
            this.hdv31P3 = new System.Windows.Forms.TextBox();
            this.label128 = new System.Windows.Forms.Label();
            this.label127 = new System.Windows.Forms.Label();
            this.hdv25P3 = new System.Windows.Forms.TextBox();
            this.hdv29P3 = new System.Windows.Forms.TextBox();
            this.hdv27P3 = new System.Windows.Forms.TextBox();
            this.hdv23P3 = new System.Windows.Forms.TextBox();
            this.hdv21P3 = new System.Windows.Forms.TextBox();
            this.hdv19P3 = new System.Windows.Forms.TextBox();
            this.hdv13P3 = new System.Windows.Forms.TextBox();
            this.hdv17P3 = new System.Windows.Forms.TextBox();
            this.hdv15P3 = new System.Windows.Forms.TextBox();
            this.hdv11P3 = new System.Windows.Forms.TextBox();
            this.hdv09P3 = new System.Windows.Forms.TextBox();
            this.hdv07P3 = new System.Windows.Forms.TextBox();
            this.hdv01P3 = new System.Windows.Forms.TextBox();
            this.hdv05P3 = new System.Windows.Forms.TextBox();
            this.hdv03P3 = new System.Windows.Forms.TextBox();
            this.ThdvP3 = new System.Windows.Forms.TextBox();
            this.hdv31P2 = new System.Windows.Forms.TextBox();
            this.hdv25P2 = new System.Windows.Forms.TextBox();
            this.hdv29P2 = new System.Windows.Forms.TextBox();
            this.hdv27P2 = new System.Windows.Forms.TextBox();
            this.hdv23P2 = new System.Windows.Forms.TextBox();
            this.hdv21P2 = new System.Windows.Forms.TextBox();
            this.hdv19P2 = new System.Windows.Forms.TextBox();
            this.hdv13P2 = new System.Windows.Forms.TextBox();
            this.hdv17P2 = new System.Windows.Forms.TextBox();
            this.hdv15P2 = new System.Windows.Forms.TextBox();
            this.hdv11P2 = new System.Windows.Forms.TextBox();
            this.hdv09P2 = new System.Windows.Forms.TextBox();
            this.hdv07P2 = new System.Windows.Forms.TextBox();
            this.hdv01P2 = new System.Windows.Forms.TextBox();
            this.hdv05P2 = new System.Windows.Forms.TextBox();
            this.hdv03P2 = new System.Windows.Forms.TextBox();
            this.ThdvP2 = new System.Windows.Forms.TextBox();
            this.hdv31P1 = new System.Windows.Forms.TextBox();
            this.hdv25P1 = new System.Windows.Forms.TextBox();
            this.hdv29P1 = new System.Windows.Forms.TextBox();
            this.hdv27P1 = new System.Windows.Forms.TextBox();
            this.hdv23P1 = new System.Windows.Forms.TextBox();
            this.hdv21P1 = new System.Windows.Forms.TextBox();
            this.hdv19P1 = new System.Windows.Forms.TextBox();
            this.hdv13P1 = new System.Windows.Forms.TextBox();
            this.hdv17P1 = new System.Windows.Forms.TextBox();
            this.hdv15P1 = new System.Windows.Forms.TextBox();
            this.hdv11P1 = new System.Windows.Forms.TextBox();
            this.hdv09P1 = new System.Windows.Forms.TextBox();
            this.hdv07P1 = new System.Windows.Forms.TextBox();
            this.hdv01P1 = new System.Windows.Forms.TextBox();
            this.hdv05P1 = new System.Windows.Forms.TextBox();
            this.hdv03P1 = new System.Windows.Forms.TextBox();
            this.ThdvP1 = new System.Windows.Forms.TextBox();
            this.chartHarmonics = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.splitContainerTab4Layer5 = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonHarmonicRate = new System.Windows.Forms.RadioButton();
            this.radioButtonHarmonicAmp = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.radioButtonHarmonicAmper = new System.Windows.Forms.RadioButton();
            this.radioButtonHarmonicVoltage = new System.Windows.Forms.RadioButton();
            this.tabPageHarmonics = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage4Layer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTab4Layer6 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo4 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport4 = new System.Windows.Forms.LinkLabel();
            this.buttonHBack = new System.Windows.Forms.Button();
            this.buttonHNext = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.splitContainerLayer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer6 = new System.Windows.Forms.SplitContainer();
            this.radioButtonImportExportActive = new System.Windows.Forms.RadioButton();
            this.radioButtonExportActiveInductiveCapacitive = new System.Windows.Forms.RadioButton();
            this.radioButtonImportActiveInductiveCapacitive = new System.Windows.Forms.RadioButton();
            this.radioButtonImportInductiveCapacitiveRate = new System.Windows.Forms.RadioButton();
            this.radioButtonExportInductiveCapacitiveRate = new System.Windows.Forms.RadioButton();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.tabPageMeasurements = new System.Windows.Forms.TabPage();
            this.splitContainerTabPage2Layer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer5 = new System.Windows.Forms.SplitContainer();
            this.labelReportInfo2 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport2 = new System.Windows.Forms.LinkLabel();
            this.panelDayIterator = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.splitContainerTabPage2Layer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerTabPage2Layer4 = new System.Windows.Forms.SplitContainer();
            this.chartVoltages = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartCurrents = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.linkLabelDocumentReport = new System.Windows.Forms.LinkLabel();
            this.radioButtonVoltageCurrent = new System.Windows.Forms.RadioButton();
            this.radioButtonActivePowerReactivePower = new System.Windows.Forms.RadioButton();
            this.tabPageCompensation = new System.Windows.Forms.TabPage();
            this.splitContainerLayer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.linkLabelCreateReport1 = new System.Windows.Forms.LinkLabel();
            this.labelReportInfo1 = new System.Windows.Forms.Label();
            this.panelCounterSelection = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.checkBoxRelative = new System.Windows.Forms.CheckBox();
            this.radioButtonConsumed = new System.Windows.Forms.RadioButton();
            this.radioButtonComputerMeter = new System.Windows.Forms.RadioButton();
            this.radioButtonDeviceMeter = new System.Windows.Forms.RadioButton();
            this.buttonEnergyBack = new System.Windows.Forms.Button();
            this.buttonEnergyNext = new System.Windows.Forms.Button();
            this.splitContainerLayer3 = new System.Windows.Forms.SplitContainer();
            this.tabControlStatistics = new System.Windows.Forms.TabControl();
            this.tabPageCost = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.linkLabelCreateReport5 = new System.Windows.Forms.LinkLabel();
            this.labelReportInfo5 = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.chartEnergy = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.radioButtonImportExport = new System.Windows.Forms.RadioButton();
            this.radioButtonExport = new System.Windows.Forms.RadioButton();
            this.radioButtonImport = new System.Windows.Forms.RadioButton();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewCost1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCost2 = new System.Windows.Forms.DataGridView();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonFaturaOlustur = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.splitContainerLayer1 = new System.Windows.Forms.SplitContainer();
            this.ColumnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInductive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCapacitive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalStartIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalEndIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).BeginInit();
            this.splitContainerTabPage4Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage4Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage4Layer3.SuspendLayout();
            this.splitContainerTab4Layer4.Panel1.SuspendLayout();
            this.splitContainerTab4Layer4.Panel2.SuspendLayout();
            this.splitContainerTab4Layer4.SuspendLayout();
            this.currentGroupBox.SuspendLayout();
            this.voltageGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartHarmonics)).BeginInit();
            this.splitContainerTab4Layer5.Panel1.SuspendLayout();
            this.splitContainerTab4Layer5.Panel2.SuspendLayout();
            this.splitContainerTab4Layer5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPageHarmonics.SuspendLayout();
            this.splitContainerTabPage4Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage4Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage4Layer2.SuspendLayout();
            this.splitContainerTab4Layer6.Panel1.SuspendLayout();
            this.splitContainerTab4Layer6.Panel2.SuspendLayout();
            this.splitContainerTab4Layer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.splitContainerLayer4.Panel1.SuspendLayout();
            this.splitContainerLayer4.Panel2.SuspendLayout();
            this.splitContainerLayer4.SuspendLayout();
            this.splitContainerLayer6.Panel1.SuspendLayout();
            this.splitContainerLayer6.Panel2.SuspendLayout();
            this.splitContainerLayer6.SuspendLayout();
            this.tabPageMeasurements.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer2.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer2.SuspendLayout();
            this.splitContainerLayer5.Panel1.SuspendLayout();
            this.splitContainerLayer5.Panel2.SuspendLayout();
            this.splitContainerLayer5.SuspendLayout();
            this.panelDayIterator.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer3.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer3.SuspendLayout();
            this.splitContainerTabPage2Layer4.Panel1.SuspendLayout();
            this.splitContainerTabPage2Layer4.Panel2.SuspendLayout();
            this.splitContainerTabPage2Layer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).BeginInit();
            this.tabPageCompensation.SuspendLayout();
            this.splitContainerLayer2.Panel1.SuspendLayout();
            this.splitContainerLayer2.Panel2.SuspendLayout();
            this.splitContainerLayer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelCounterSelection.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainerLayer3.Panel1.SuspendLayout();
            this.splitContainerLayer3.Panel2.SuspendLayout();
            this.splitContainerLayer3.SuspendLayout();
            this.tabControlStatistics.SuspendLayout();
            this.tabPageCost.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartEnergy)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCost1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCost2)).BeginInit();
            this.splitContainerLayer1.Panel1.SuspendLayout();
            this.splitContainerLayer1.Panel2.SuspendLayout();
            this.splitContainerLayer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewCompensation
            // 
            this.dataGridViewCompensation.AllowUserToAddRows = false;
            this.dataGridViewCompensation.AllowUserToDeleteRows = false;
            this.dataGridViewCompensation.AllowUserToOrderColumns = true;
            this.dataGridViewCompensation.AllowUserToResizeRows = false;
            this.dataGridViewCompensation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewCompensation.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewCompensation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewCompensation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCompensation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDescription,
            this.ColumnImportActive,
            this.ColumnImportInductive,
            this.ColumnImportCapacitive,
            this.ColumnExportActive,
            this.ColumnExportInductive,
            this.ColumnExportCapacitive});
            this.dataGridViewCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCompensation.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCompensation.Name = "dataGridViewCompensation";
            this.dataGridViewCompensation.ReadOnly = true;
            this.dataGridViewCompensation.RowHeadersVisible = false;
            this.dataGridViewCompensation.Size = new System.Drawing.Size(892, 235);
            this.dataGridViewCompensation.TabIndex = 2;
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.HeaderText = "Tanım";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            this.ColumnDescription.Width = 56;
            // 
            // ColumnImportActive
            // 
            this.ColumnImportActive.HeaderText = "Periyod İçi Aktif Endüktif";
            this.ColumnImportActive.Name = "ColumnImportActive";
            this.ColumnImportActive.ReadOnly = true;
            this.ColumnImportActive.Width = 142;
            // 
            // ColumnImportInductive
            // 
            this.ColumnImportInductive.HeaderText = "Endüktif Kat Sayı";
            this.ColumnImportInductive.Name = "ColumnImportInductive";
            this.ColumnImportInductive.ReadOnly = true;
            this.ColumnImportInductive.Width = 72;
            // 
            // ColumnImportCapacitive
            // 
            this.ColumnImportCapacitive.HeaderText = "Cayıt Kat Sayı";
            this.ColumnImportCapacitive.Name = "ColumnImportCapacitive";
            this.ColumnImportCapacitive.ReadOnly = true;
            this.ColumnImportCapacitive.Width = 69;
            // 
            // ColumnExportActive
            // 
            this.ColumnExportActive.HeaderText = "Periyod İçi Aktif Endüktif";
            this.ColumnExportActive.Name = "ColumnExportActive";
            this.ColumnExportActive.ReadOnly = true;
            this.ColumnExportActive.Width = 133;
            // 
            // ColumnExportInductive
            // 
            this.ColumnExportInductive.HeaderText = "Endüktif Kat Sayı";
            this.ColumnExportInductive.Name = "ColumnExportInductive";
            this.ColumnExportInductive.ReadOnly = true;
            this.ColumnExportInductive.Width = 72;
            // 
            // ColumnExportCapacitive
            // 
            this.ColumnExportCapacitive.HeaderText = "Cayıt Kat Sayı";
            this.ColumnExportCapacitive.Name = "ColumnExportCapacitive";
            this.ColumnExportCapacitive.ReadOnly = true;
            this.ColumnExportCapacitive.Width = 69;
            // 
            // splitContainerTabPage4Layer3
            // 
            this.splitContainerTabPage4Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage4Layer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage4Layer3.Name = "splitContainerTabPage4Layer3";
            this.splitContainerTabPage4Layer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage4Layer3.Panel1
            // 
            this.splitContainerTabPage4Layer3.Panel1.Controls.Add(this.splitContainerTab4Layer4);
            // 
            // splitContainerTabPage4Layer3.Panel2
            // 
            this.splitContainerTabPage4Layer3.Panel2.Controls.Add(this.splitContainerTab4Layer5);
            this.splitContainerTabPage4Layer3.Size = new System.Drawing.Size(898, 492);
            this.splitContainerTabPage4Layer3.SplitterDistance = 410;
            this.splitContainerTabPage4Layer3.SplitterWidth = 1;
            this.splitContainerTabPage4Layer3.TabIndex = 0;
            // 
            // splitContainerTab4Layer4
            // 
            this.splitContainerTab4Layer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTab4Layer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTab4Layer4.IsSplitterFixed = true;
            this.splitContainerTab4Layer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTab4Layer4.Name = "splitContainerTab4Layer4";
            // 
            // splitContainerTab4Layer4.Panel1
            // 
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label147);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label148);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label149);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label143);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label144);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label145);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label146);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label139);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label140);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label141);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label142);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label137);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label138);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label136);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label135);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label134);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.label133);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.currentGroupBox);
            this.splitContainerTab4Layer4.Panel1.Controls.Add(this.voltageGroupBox);
            // 
            // splitContainerTab4Layer4.Panel2
            // 
            this.splitContainerTab4Layer4.Panel2.Controls.Add(this.chartHarmonics);
            this.splitContainerTab4Layer4.Size = new System.Drawing.Size(898, 410);
            this.splitContainerTab4Layer4.SplitterDistance = 304;
            this.splitContainerTab4Layer4.TabIndex = 0;
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(12, 332);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(19, 13);
            this.label147.TabIndex = 364;
            this.label147.Text = "5.";
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(12, 315);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(19, 13);
            this.label148.TabIndex = 363;
            this.label148.Text = "7.";
            // 
            // label149
            // 
            this.label149.AutoSize = true;
            this.label149.Location = new System.Drawing.Point(12, 298);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(19, 13);
            this.label149.TabIndex = 362;
            this.label149.Text = "9.";
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(12, 282);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(19, 13);
            this.label143.TabIndex = 361;
            this.label143.Text = "11.";
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(12, 265);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(19, 13);
            this.label144.TabIndex = 360;
            this.label144.Text = "13.";
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Location = new System.Drawing.Point(12, 248);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(19, 13);
            this.label145.TabIndex = 359;
            this.label145.Text = "15.";
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(12, 230);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(19, 13);
            this.label146.TabIndex = 358;
            this.label146.Text = "17.";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(12, 214);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(19, 13);
            this.label139.TabIndex = 357;
            this.label139.Text = "19.";
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Location = new System.Drawing.Point(12, 197);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(19, 13);
            this.label140.TabIndex = 356;
            this.label140.Text = "21.";
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(12, 180);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(19, 13);
            this.label141.TabIndex = 355;
            this.label141.Text = "23.";
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(12, 162);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(19, 13);
            this.label142.TabIndex = 354;
            this.label142.Text = "25.";
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(18, 145);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(13, 13);
            this.label137.TabIndex = 353;
            this.label137.Text = "27";
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(18, 128);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(13, 13);
            this.label138.TabIndex = 352;
            this.label138.Text = "29";
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(18, 111);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(13, 13);
            this.label136.TabIndex = 351;
            this.label136.Text = "31";
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(18, 93);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(13, 13);
            this.label135.TabIndex = 350;
            this.label135.Text = "33";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(2, 78);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(30, 13);
            this.label134.TabIndex = 349;
            this.label134.Text = "THD";
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(2, 54);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(31, 13);
            this.label133.TabIndex = 348;
            this.label133.Text = "THDa";
            // 
            // currentGroupBox
            // 
            this.currentGroupBox.Controls.Add(this.label130);
            this.currentGroupBox.Controls.Add(this.label131);
            this.currentGroupBox.Controls.Add(this.ThdcP3);
            this.currentGroupBox.Controls.Add(this.label132);
            this.currentGroupBox.Controls.Add(this.hdc27P3);
            this.currentGroupBox.Controls.Add(this.hdc31P3);
            this.currentGroupBox.Controls.Add(this.hdc29P3);
            this.currentGroupBox.Controls.Add(this.hdc25P3);
            this.currentGroupBox.Controls.Add(this.hdc23P3);
            this.currentGroupBox.Controls.Add(this.hdc21P3);
            this.currentGroupBox.Controls.Add(this.hdc15P3);
            this.currentGroupBox.Controls.Add(this.hdc19P3);
            this.currentGroupBox.Controls.Add(this.hdc17P3);
            this.currentGroupBox.Controls.Add(this.hdc13P3);
            this.currentGroupBox.Controls.Add(this.hdc11P3);
            this.currentGroupBox.Controls.Add(this.hdc09P3);
            this.currentGroupBox.Controls.Add(this.hdc01P3);
            this.currentGroupBox.Controls.Add(this.hdc07P3);
            this.currentGroupBox.Controls.Add(this.hdc05P3);
            this.currentGroupBox.Controls.Add(this.hdc03P3);
            this.currentGroupBox.Controls.Add(this.ThdcP2);
            this.currentGroupBox.Controls.Add(this.hdc27P2);
            this.currentGroupBox.Controls.Add(this.hdc31P2);
            this.currentGroupBox.Controls.Add(this.hdc29P2);
            this.currentGroupBox.Controls.Add(this.hdc25P2);
            this.currentGroupBox.Controls.Add(this.hdc23P2);
            this.currentGroupBox.Controls.Add(this.hdc21P2);
            this.currentGroupBox.Controls.Add(this.hdc15P2);
            this.currentGroupBox.Controls.Add(this.hdc19P2);
            this.currentGroupBox.Controls.Add(this.hdc17P2);
            this.currentGroupBox.Controls.Add(this.hdc13P2);
            this.currentGroupBox.Controls.Add(this.hdc11P2);
            this.currentGroupBox.Controls.Add(this.hdc09P2);
            this.currentGroupBox.Controls.Add(this.hdc01P2);
            this.currentGroupBox.Controls.Add(this.hdc07P2);
            this.currentGroupBox.Controls.Add(this.hdc05P2);
            this.currentGroupBox.Controls.Add(this.hdc03P2);
            this.currentGroupBox.Controls.Add(this.ThdcP1);
            this.currentGroupBox.Controls.Add(this.hdc27P1);
            this.currentGroupBox.Controls.Add(this.hdc31P1);
            this.currentGroupBox.Controls.Add(this.hdc29P1);
            this.currentGroupBox.Controls.Add(this.hdc25P1);
            this.currentGroupBox.Controls.Add(this.hdc23P1);
            this.currentGroupBox.Controls.Add(this.hdc21P1);
            this.currentGroupBox.Controls.Add(this.hdc15P1);
            this.currentGroupBox.Controls.Add(this.hdc19P1);
            this.currentGroupBox.Controls.Add(this.hdc17P1);
            this.currentGroupBox.Controls.Add(this.hdc13P1);
            this.currentGroupBox.Controls.Add(this.hdc11P1);
            this.currentGroupBox.Controls.Add(this.hdc09P1);
            this.currentGroupBox.Controls.Add(this.hdc01P1);
            this.currentGroupBox.Controls.Add(this.hdc07P1);
            this.currentGroupBox.Controls.Add(this.hdc05P1);
            this.currentGroupBox.Controls.Add(this.hdc03P1);
            this.currentGroupBox.Location = new System.Drawing.Point(166, 18);
            this.currentGroupBox.Name = "currentGroupBox";
            this.currentGroupBox.Size = new System.Drawing.Size(130, 334);
            this.currentGroupBox.TabIndex = 347;
            this.currentGroupBox.TabStop = false;
            this.currentGroupBox.Text = "Akım Harmonikleri";
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(93, 16);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(19, 13);
            this.label130.TabIndex = 297;
            this.label130.Text = "R&S";
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(53, 16);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(19, 13);
            this.label131.TabIndex = 296;
            this.label131.Text = "T&R";
            // 
            // ThdcP3
            // 
            this.ThdcP3.BackColor = System.Drawing.Color.White;
            this.ThdcP3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdcP3.Location = new System.Drawing.Point(86, 57);
            this.ThdcP3.Name = "ThdcP3";
            this.ThdcP3.ReadOnly = true;
            this.ThdcP3.Size = new System.Drawing.Size(40, 17);
            this.ThdcP3.TabIndex = 101;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(16, 16);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(19, 13);
            this.label132.TabIndex = 295;
            this.label132.Text = "R&";
            // 
            // hdc27P3
            // 
            this.hdc27P3.BackColor = System.Drawing.Color.White;
            this.hdc27P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc27P3.Location = new System.Drawing.Point(86, 278);
            this.hdc27P3.Name = "hdc27P3";
            this.hdc27P3.ReadOnly = true;
            this.hdc27P3.Size = new System.Drawing.Size(40, 17);
            this.hdc27P3.TabIndex = 100;
            // 
            // hdc31P3
            // 
            this.hdc31P3.BackColor = System.Drawing.Color.White;
            this.hdc31P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc31P3.Location = new System.Drawing.Point(86, 312);
            this.hdc31P3.Name = "hdc31P3";
            this.hdc31P3.ReadOnly = true;
            this.hdc31P3.Size = new System.Drawing.Size(40, 17);
            this.hdc31P3.TabIndex = 99;
            // 
            // hdc29P3
            // 
            this.hdc29P3.BackColor = System.Drawing.Color.White;
            this.hdc29P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc29P3.Location = new System.Drawing.Point(86, 295);
            this.hdc29P3.Name = "hdc29P3";
            this.hdc29P3.ReadOnly = true;
            this.hdc29P3.Size = new System.Drawing.Size(40, 17);
            this.hdc29P3.TabIndex = 98;
            // 
            // hdc25P3
            // 
            this.hdc25P3.BackColor = System.Drawing.Color.White;
            this.hdc25P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc25P3.Location = new System.Drawing.Point(86, 261);
            this.hdc25P3.Name = "hdc25P3";
            this.hdc25P3.ReadOnly = true;
            this.hdc25P3.Size = new System.Drawing.Size(40, 17);
            this.hdc25P3.TabIndex = 97;
            // 
            // hdc23P3
            // 
            this.hdc23P3.BackColor = System.Drawing.Color.White;
            this.hdc23P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc23P3.Location = new System.Drawing.Point(86, 244);
            this.hdc23P3.Name = "hdc23P3";
            this.hdc23P3.ReadOnly = true;
            this.hdc23P3.Size = new System.Drawing.Size(40, 17);
            this.hdc23P3.TabIndex = 96;
            // 
            // hdc21P3
            // 
            this.hdc21P3.BackColor = System.Drawing.Color.White;
            this.hdc21P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc21P3.Location = new System.Drawing.Point(86, 227);
            this.hdc21P3.Name = "hdc21P3";
            this.hdc21P3.ReadOnly = true;
            this.hdc21P3.Size = new System.Drawing.Size(40, 17);
            this.hdc21P3.TabIndex = 95;
            // 
            // hdc15P3
            // 
            this.hdc15P3.BackColor = System.Drawing.Color.White;
            this.hdc15P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc15P3.Location = new System.Drawing.Point(86, 176);
            this.hdc15P3.Name = "hdc15P3";
            this.hdc15P3.ReadOnly = true;
            this.hdc15P3.Size = new System.Drawing.Size(40, 17);
            this.hdc15P3.TabIndex = 94;
            // 
            // hdc19P3
            // 
            this.hdc19P3.BackColor = System.Drawing.Color.White;
            this.hdc19P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc19P3.Location = new System.Drawing.Point(86, 210);
            this.hdc19P3.Name = "hdc19P3";
            this.hdc19P3.ReadOnly = true;
            this.hdc19P3.Size = new System.Drawing.Size(40, 17);
            this.hdc19P3.TabIndex = 93;
            // 
            // hdc17P3
            // 
            this.hdc17P3.BackColor = System.Drawing.Color.White;
            this.hdc17P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc17P3.Location = new System.Drawing.Point(86, 193);
            this.hdc17P3.Name = "hdc17P3";
            this.hdc17P3.ReadOnly = true;
            this.hdc17P3.Size = new System.Drawing.Size(40, 17);
            this.hdc17P3.TabIndex = 92;
            // 
            // hdc13P3
            // 
            this.hdc13P3.BackColor = System.Drawing.Color.White;
            this.hdc13P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc13P3.Location = new System.Drawing.Point(86, 159);
            this.hdc13P3.Name = "hdc13P3";
            this.hdc13P3.ReadOnly = true;
            this.hdc13P3.Size = new System.Drawing.Size(40, 17);
            this.hdc13P3.TabIndex = 91;
            // 
            // hdc11P3
            // 
            this.hdc11P3.BackColor = System.Drawing.Color.White;
            this.hdc11P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc11P3.Location = new System.Drawing.Point(86, 142);
            this.hdc11P3.Name = "hdc11P3";
            this.hdc11P3.ReadOnly = true;
            this.hdc11P3.Size = new System.Drawing.Size(40, 17);
            this.hdc11P3.TabIndex = 90;
            // 
            // hdc09P3
            // 
            this.hdc09P3.BackColor = System.Drawing.Color.White;
            this.hdc09P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc09P3.Location = new System.Drawing.Point(86, 125);
            this.hdc09P3.Name = "hdc09P3";
            this.hdc09P3.ReadOnly = true;
            this.hdc09P3.Size = new System.Drawing.Size(40, 17);
            this.hdc09P3.TabIndex = 89;
            // 
            // hdc01P3
            // 
            this.hdc01P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc01P3.Location = new System.Drawing.Point(86, 32);
            this.hdc01P3.Name = "hdc01P3";
            this.hdc01P3.ReadOnly = true;
            this.hdc01P3.Size = new System.Drawing.Size(40, 17);
            this.hdc01P3.TabIndex = 88;
            // 
            // hdc07P3
            // 
            this.hdc07P3.BackColor = System.Drawing.Color.White;
            this.hdc07P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc07P3.Location = new System.Drawing.Point(86, 108);
            this.hdc07P3.Name = "hdc07P3";
            this.hdc07P3.ReadOnly = true;
            this.hdc07P3.Size = new System.Drawing.Size(40, 17);
            this.hdc07P3.TabIndex = 87;
            // 
            // hdc05P3
            // 
            this.hdc05P3.BackColor = System.Drawing.Color.White;
            this.hdc05P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc05P3.Location = new System.Drawing.Point(86, 91);
            this.hdc05P3.Name = "hdc05P3";
            this.hdc05P3.ReadOnly = true;
            this.hdc05P3.Size = new System.Drawing.Size(40, 17);
            this.hdc05P3.TabIndex = 86;
            // 
            // hdc03P3
            // 
            this.hdc03P3.BackColor = System.Drawing.Color.White;
            this.hdc03P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc03P3.Location = new System.Drawing.Point(86, 74);
            this.hdc03P3.Name = "hdc03P3";
            this.hdc03P3.ReadOnly = true;
            this.hdc03P3.Size = new System.Drawing.Size(40, 17);
            this.hdc03P3.TabIndex = 85;
            // 
            // ThdcP2
            // 
            this.ThdcP2.BackColor = System.Drawing.Color.White;
            this.ThdcP2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdcP2.Location = new System.Drawing.Point(46, 57);
            this.ThdcP2.Name = "ThdcP2";
            this.ThdcP2.ReadOnly = true;
            this.ThdcP2.Size = new System.Drawing.Size(40, 17);
            this.ThdcP2.TabIndex = 84;
            // 
            // hdc27P2
            // 
            this.hdc27P2.BackColor = System.Drawing.Color.White;
            this.hdc27P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc27P2.Location = new System.Drawing.Point(46, 278);
            this.hdc27P2.Name = "hdc27P2";
            this.hdc27P2.ReadOnly = true;
            this.hdc27P2.Size = new System.Drawing.Size(40, 17);
            this.hdc27P2.TabIndex = 83;
            // 
            // hdc31P2
            // 
            this.hdc31P2.BackColor = System.Drawing.Color.White;
            this.hdc31P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc31P2.Location = new System.Drawing.Point(46, 312);
            this.hdc31P2.Name = "hdc31P2";
            this.hdc31P2.ReadOnly = true;
            this.hdc31P2.Size = new System.Drawing.Size(40, 17);
            this.hdc31P2.TabIndex = 82;
            // 
            // hdc29P2
            // 
            this.hdc29P2.BackColor = System.Drawing.Color.White;
            this.hdc29P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc29P2.Location = new System.Drawing.Point(46, 295);
            this.hdc29P2.Name = "hdc29P2";
            this.hdc29P2.ReadOnly = true;
            this.hdc29P2.Size = new System.Drawing.Size(40, 17);
            this.hdc29P2.TabIndex = 81;
            // 
            // hdc25P2
            // 
            this.hdc25P2.BackColor = System.Drawing.Color.White;
            this.hdc25P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc25P2.Location = new System.Drawing.Point(46, 261);
            this.hdc25P2.Name = "hdc25P2";
            this.hdc25P2.ReadOnly = true;
            this.hdc25P2.Size = new System.Drawing.Size(40, 17);
            this.hdc25P2.TabIndex = 80;
            // 
            // hdc23P2
            // 
            this.hdc23P2.BackColor = System.Drawing.Color.White;
            this.hdc23P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc23P2.Location = new System.Drawing.Point(46, 244);
            this.hdc23P2.Name = "hdc23P2";
            this.hdc23P2.ReadOnly = true;
            this.hdc23P2.Size = new System.Drawing.Size(40, 17);
            this.hdc23P2.TabIndex = 79;
            // 
            // hdc21P2
            // 
            this.hdc21P2.BackColor = System.Drawing.Color.White;
            this.hdc21P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc21P2.Location = new System.Drawing.Point(46, 227);
            this.hdc21P2.Name = "hdc21P2";
            this.hdc21P2.ReadOnly = true;
            this.hdc21P2.Size = new System.Drawing.Size(40, 17);
            this.hdc21P2.TabIndex = 78;
            // 
            // hdc15P2
            // 
            this.hdc15P2.BackColor = System.Drawing.Color.White;
            this.hdc15P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc15P2.Location = new System.Drawing.Point(46, 176);
            this.hdc15P2.Name = "hdc15P2";
            this.hdc15P2.ReadOnly = true;
            this.hdc15P2.Size = new System.Drawing.Size(40, 17);
            this.hdc15P2.TabIndex = 77;
            // 
            // hdc19P2
            // 
            this.hdc19P2.BackColor = System.Drawing.Color.White;
            this.hdc19P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc19P2.Location = new System.Drawing.Point(46, 210);
            this.hdc19P2.Name = "hdc19P2";
            this.hdc19P2.ReadOnly = true;
            this.hdc19P2.Size = new System.Drawing.Size(40, 17);
            this.hdc19P2.TabIndex = 76;
            // 
            // hdc17P2
            // 
            this.hdc17P2.BackColor = System.Drawing.Color.White;
            this.hdc17P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc17P2.Location = new System.Drawing.Point(46, 193);
            this.hdc17P2.Name = "hdc17P2";
            this.hdc17P2.ReadOnly = true;
            this.hdc17P2.Size = new System.Drawing.Size(40, 17);
            this.hdc17P2.TabIndex = 75;
            // 
            // hdc13P2
            // 
            this.hdc13P2.BackColor = System.Drawing.Color.White;
            this.hdc13P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc13P2.Location = new System.Drawing.Point(46, 159);
            this.hdc13P2.Name = "hdc13P2";
            this.hdc13P2.ReadOnly = true;
            this.hdc13P2.Size = new System.Drawing.Size(40, 17);
            this.hdc13P2.TabIndex = 74;
            // 
            // hdc11P2
            // 
            this.hdc11P2.BackColor = System.Drawing.Color.White;
            this.hdc11P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc11P2.Location = new System.Drawing.Point(46, 142);
            this.hdc11P2.Name = "hdc11P2";
            this.hdc11P2.ReadOnly = true;
            this.hdc11P2.Size = new System.Drawing.Size(40, 17);
            this.hdc11P2.TabIndex = 73;
            // 
            // hdc09P2
            // 
            this.hdc09P2.BackColor = System.Drawing.Color.White;
            this.hdc09P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc09P2.Location = new System.Drawing.Point(46, 125);
            this.hdc09P2.Name = "hdc09P2";
            this.hdc09P2.ReadOnly = true;
            this.hdc09P2.Size = new System.Drawing.Size(40, 17);
            this.hdc09P2.TabIndex = 72;
            // 
            // hdc01P2
            // 
            this.hdc01P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc01P2.Location = new System.Drawing.Point(46, 32);
            this.hdc01P2.Name = "hdc01P2";
            this.hdc01P2.ReadOnly = true;
            this.hdc01P2.Size = new System.Drawing.Size(40, 17);
            this.hdc01P2.TabIndex = 71;
            // 
            // hdc07P2
            // 
            this.hdc07P2.BackColor = System.Drawing.Color.White;
            this.hdc07P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc07P2.Location = new System.Drawing.Point(46, 108);
            this.hdc07P2.Name = "hdc07P2";
            this.hdc07P2.ReadOnly = true;
            this.hdc07P2.Size = new System.Drawing.Size(40, 17);
            this.hdc07P2.TabIndex = 70;
            // 
            // hdc05P2
            // 
            this.hdc05P2.BackColor = System.Drawing.Color.White;
            this.hdc05P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc05P2.Location = new System.Drawing.Point(46, 91);
            this.hdc05P2.Name = "hdc05P2";
            this.hdc05P2.ReadOnly = true;
            this.hdc05P2.Size = new System.Drawing.Size(40, 17);
            this.hdc05P2.TabIndex = 69;
            // 
            // hdc03P2
            // 
            this.hdc03P2.BackColor = System.Drawing.Color.White;
            this.hdc03P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc03P2.Location = new System.Drawing.Point(46, 74);
            this.hdc03P2.Name = "hdc03P2";
            this.hdc03P2.ReadOnly = true;
            this.hdc03P2.Size = new System.Drawing.Size(40, 17);
            this.hdc03P2.TabIndex = 68;
            // 
            // ThdcP1
            // 
            this.ThdcP1.BackColor = System.Drawing.Color.White;
            this.ThdcP1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdcP1.Location = new System.Drawing.Point(6, 57);
            this.ThdcP1.Name = "ThdcP1";
            this.ThdcP1.ReadOnly = true;
            this.ThdcP1.Size = new System.Drawing.Size(40, 17);
            this.ThdcP1.TabIndex = 67;
            // 
            // hdc27P1
            // 
            this.hdc27P1.BackColor = System.Drawing.Color.White;
            this.hdc27P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc27P1.Location = new System.Drawing.Point(6, 278);
            this.hdc27P1.Name = "hdc27P1";
            this.hdc27P1.ReadOnly = true;
            this.hdc27P1.Size = new System.Drawing.Size(40, 17);
            this.hdc27P1.TabIndex = 66;
            // 
            // hdc31P1
            // 
            this.hdc31P1.BackColor = System.Drawing.Color.White;
            this.hdc31P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc31P1.Location = new System.Drawing.Point(6, 312);
            this.hdc31P1.Name = "hdc31P1";
            this.hdc31P1.ReadOnly = true;
            this.hdc31P1.Size = new System.Drawing.Size(40, 17);
            this.hdc31P1.TabIndex = 65;
            // 
            // hdc29P1
            // 
            this.hdc29P1.BackColor = System.Drawing.Color.White;
            this.hdc29P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc29P1.Location = new System.Drawing.Point(6, 295);
            this.hdc29P1.Name = "hdc29P1";
            this.hdc29P1.ReadOnly = true;
            this.hdc29P1.Size = new System.Drawing.Size(40, 17);
            this.hdc29P1.TabIndex = 64;
            // 
            // hdc25P1
            // 
            this.hdc25P1.BackColor = System.Drawing.Color.White;
            this.hdc25P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc25P1.Location = new System.Drawing.Point(6, 261);
            this.hdc25P1.Name = "hdc25P1";
            this.hdc25P1.ReadOnly = true;
            this.hdc25P1.Size = new System.Drawing.Size(40, 17);
            this.hdc25P1.TabIndex = 63;
            // 
            // hdc23P1
            // 
            this.hdc23P1.BackColor = System.Drawing.Color.White;
            this.hdc23P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc23P1.Location = new System.Drawing.Point(6, 244);
            this.hdc23P1.Name = "hdc23P1";
            this.hdc23P1.ReadOnly = true;
            this.hdc23P1.Size = new System.Drawing.Size(40, 17);
            this.hdc23P1.TabIndex = 62;
            // 
            // hdc21P1
            // 
            this.hdc21P1.BackColor = System.Drawing.Color.White;
            this.hdc21P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc21P1.Location = new System.Drawing.Point(6, 227);
            this.hdc21P1.Name = "hdc21P1";
            this.hdc21P1.ReadOnly = true;
            this.hdc21P1.Size = new System.Drawing.Size(40, 17);
            this.hdc21P1.TabIndex = 61;
            // 
            // hdc15P1
            // 
            this.hdc15P1.BackColor = System.Drawing.Color.White;
            this.hdc15P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc15P1.Location = new System.Drawing.Point(6, 176);
            this.hdc15P1.Name = "hdc15P1";
            this.hdc15P1.ReadOnly = true;
            this.hdc15P1.Size = new System.Drawing.Size(40, 17);
            this.hdc15P1.TabIndex = 60;
            // 
            // hdc19P1
            // 
            this.hdc19P1.BackColor = System.Drawing.Color.White;
            this.hdc19P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc19P1.Location = new System.Drawing.Point(6, 210);
            this.hdc19P1.Name = "hdc19P1";
            this.hdc19P1.ReadOnly = true;
            this.hdc19P1.Size = new System.Drawing.Size(40, 17);
            this.hdc19P1.TabIndex = 59;
            // 
            // hdc17P1
            // 
            this.hdc17P1.BackColor = System.Drawing.Color.White;
            this.hdc17P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc17P1.Location = new System.Drawing.Point(6, 193);
            this.hdc17P1.Name = "hdc17P1";
            this.hdc17P1.ReadOnly = true;
            this.hdc17P1.Size = new System.Drawing.Size(40, 17);
            this.hdc17P1.TabIndex = 58;
            // 
            // hdc13P1
            // 
            this.hdc13P1.BackColor = System.Drawing.Color.White;
            this.hdc13P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc13P1.Location = new System.Drawing.Point(6, 159);
            this.hdc13P1.Name = "hdc13P1";
            this.hdc13P1.ReadOnly = true;
            this.hdc13P1.Size = new System.Drawing.Size(40, 17);
            this.hdc13P1.TabIndex = 57;
            // 
            // hdc11P1
            // 
            this.hdc11P1.BackColor = System.Drawing.Color.White;
            this.hdc11P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc11P1.Location = new System.Drawing.Point(6, 142);
            this.hdc11P1.Name = "hdc11P1";
            this.hdc11P1.ReadOnly = true;
            this.hdc11P1.Size = new System.Drawing.Size(40, 17);
            this.hdc11P1.TabIndex = 56;
            // 
            // hdc09P1
            // 
            this.hdc09P1.BackColor = System.Drawing.Color.White;
            this.hdc09P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc09P1.Location = new System.Drawing.Point(6, 125);
            this.hdc09P1.Name = "hdc09P1";
            this.hdc09P1.ReadOnly = true;
            this.hdc09P1.Size = new System.Drawing.Size(40, 17);
            this.hdc09P1.TabIndex = 55;
            // 
            // hdc01P1
            // 
            this.hdc01P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc01P1.Location = new System.Drawing.Point(6, 32);
            this.hdc01P1.Name = "hdc01P1";
            this.hdc01P1.ReadOnly = true;
            this.hdc01P1.Size = new System.Drawing.Size(40, 17);
            this.hdc01P1.TabIndex = 54;
            // 
            // hdc07P1
            // 
            this.hdc07P1.BackColor = System.Drawing.Color.White;
            this.hdc07P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc07P1.Location = new System.Drawing.Point(6, 108);
            this.hdc07P1.Name = "hdc07P1";
            this.hdc07P1.ReadOnly = true;
            this.hdc07P1.Size = new System.Drawing.Size(40, 17);
            this.hdc07P1.TabIndex = 53;
            // 
            // hdc05P1
            // 
            this.hdc05P1.BackColor = System.Drawing.Color.White;
            this.hdc05P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc05P1.Location = new System.Drawing.Point(6, 91);
            this.hdc05P1.Name = "hdc05P1";
            this.hdc05P1.ReadOnly = true;
            this.hdc05P1.Size = new System.Drawing.Size(40, 17);
            this.hdc05P1.TabIndex = 52;
            // 
            // hdc03P1
            // 
            this.hdc03P1.BackColor = System.Drawing.Color.White;
            this.hdc03P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdc03P1.Location = new System.Drawing.Point(6, 74);
            this.hdc03P1.Name = "hdc03P1";
            this.hdc03P1.ReadOnly = true;
            this.hdc03P1.Size = new System.Drawing.Size(40, 17);
            this.hdc03P1.TabIndex = 51;
            // 
            // voltageGroupBox
            // 
            this.voltageGroupBox.Controls.Add(this.label129);
            this.voltageGroupBox.Controls.Add(this.hdv31P3);
            this.voltageGroupBox.Controls.Add(this.label128);
            this.voltageGroupBox.Controls.Add(this.label127);
            this.voltageGroupBox.Controls.Add(this.hdv25P3);
            this.voltageGroupBox.Controls.Add(this.hdv29P3);
            this.voltageGroupBox.Controls.Add(this.hdv27P3);
            this.voltageGroupBox.Controls.Add(this.hdv23P3);
            this.voltageGroupBox.Controls.Add(this.hdv21P3);
            this.voltageGroupBox.Controls.Add(this.hdv19P3);
            this.voltageGroupBox.Controls.Add(this.hdv13P3);
            this.voltageGroupBox.Controls.Add(this.hdv17P3);
            this.voltageGroupBox.Controls.Add(this.hdv15P3);
            this.voltageGroupBox.Controls.Add(this.hdv11P3);
            this.voltageGroupBox.Controls.Add(this.hdv09P3);
            this.voltageGroupBox.Controls.Add(this.hdv07P3);
            this.voltageGroupBox.Controls.Add(this.hdv01P3);
            this.voltageGroupBox.Controls.Add(this.hdv05P3);
            this.voltageGroupBox.Controls.Add(this.hdv03P3);
            this.voltageGroupBox.Controls.Add(this.ThdvP3);
            this.voltageGroupBox.Controls.Add(this.hdv31P2);
            this.voltageGroupBox.Controls.Add(this.hdv25P2);
            this.voltageGroupBox.Controls.Add(this.hdv29P2);
            this.voltageGroupBox.Controls.Add(this.hdv27P2);
            this.voltageGroupBox.Controls.Add(this.hdv23P2);
            this.voltageGroupBox.Controls.Add(this.hdv21P2);
            this.voltageGroupBox.Controls.Add(this.hdv19P2);
            this.voltageGroupBox.Controls.Add(this.hdv13P2);
            this.voltageGroupBox.Controls.Add(this.hdv17P2);
            this.voltageGroupBox.Controls.Add(this.hdv15P2);
            this.voltageGroupBox.Controls.Add(this.hdv11P2);
            this.voltageGroupBox.Controls.Add(this.hdv09P2);
            this.voltageGroupBox.Controls.Add(this.hdv07P2);
            this.voltageGroupBox.Controls.Add(this.hdv01P2);
            this.voltageGroupBox.Controls.Add(this.hdv05P2);
            this.voltageGroupBox.Controls.Add(this.hdv03P2);
            this.voltageGroupBox.Controls.Add(this.ThdvP2);
            this.voltageGroupBox.Controls.Add(this.hdv31P1);
            this.voltageGroupBox.Controls.Add(this.hdv25P1);
            this.voltageGroupBox.Controls.Add(this.hdv29P1);
            this.voltageGroupBox.Controls.Add(this.hdv27P1);
            this.voltageGroupBox.Controls.Add(this.hdv23P1);
            this.voltageGroupBox.Controls.Add(this.hdv21P1);
            this.voltageGroupBox.Controls.Add(this.hdv19P1);
            this.voltageGroupBox.Controls.Add(this.hdv13P1);
            this.voltageGroupBox.Controls.Add(this.hdv17P1);
            this.voltageGroupBox.Controls.Add(this.hdv15P1);
            this.voltageGroupBox.Controls.Add(this.hdv11P1);
            this.voltageGroupBox.Controls.Add(this.hdv09P1);
            this.voltageGroupBox.Controls.Add(this.hdv07P1);
            this.voltageGroupBox.Controls.Add(this.hdv01P1);
            this.voltageGroupBox.Controls.Add(this.hdv05P1);
            this.voltageGroupBox.Controls.Add(this.hdv03P1);
            this.voltageGroupBox.Controls.Add(this.ThdvP1);
            this.voltageGroupBox.Location = new System.Drawing.Point(33, 18);
            this.voltageGroupBox.Name = "voltageGroupBox";
            this.voltageGroupBox.Size = new System.Drawing.Size(130, 334);
            this.voltageGroupBox.TabIndex = 346;
            this.voltageGroupBox.TabStop = false;
            this.voltageGroupBox.Text = "Gerilim Harmonikleri";
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(94, 16);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(19, 13);
            this.label129.TabIndex = 294;
            this.label129.Text = "R&S";
            // 
            // hdv31P3
            // 
            this.hdv31P3.BackColor = System.Drawing.Color.White;
            this.hdv31P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv31P3.Location = new System.Drawing.Point(86, 312);
            this.hdv31P3.Name = "hdv31P3";
            this.hdv31P3.ReadOnly = true;
            this.hdv31P3.Size = new System.Drawing.Size(40, 17);
            this.hdv31P3.TabIndex = 50;
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(54, 16);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(19, 13);
            this.label128.TabIndex = 293;
            this.label128.Text = "T&R";
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(17, 16);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(19, 13);
            this.label127.TabIndex = 292;
            this.label127.Text = "R&";
            // 
            // hdv25P3
            // 
            this.hdv25P3.BackColor = System.Drawing.Color.White;
            this.hdv25P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv25P3.Location = new System.Drawing.Point(86, 261);
            this.hdv25P3.Name = "hdv25P3";
            this.hdv25P3.ReadOnly = true;
            this.hdv25P3.Size = new System.Drawing.Size(40, 17);
            this.hdv25P3.TabIndex = 49;
            // 
            // hdv29P3
            // 
            this.hdv29P3.BackColor = System.Drawing.Color.White;
            this.hdv29P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv29P3.Location = new System.Drawing.Point(86, 295);
            this.hdv29P3.Name = "hdv29P3";
            this.hdv29P3.ReadOnly = true;
            this.hdv29P3.Size = new System.Drawing.Size(40, 17);
            this.hdv29P3.TabIndex = 48;
            // 
            // hdv27P3
            // 
            this.hdv27P3.BackColor = System.Drawing.Color.White;
            this.hdv27P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv27P3.Location = new System.Drawing.Point(86, 278);
            this.hdv27P3.Name = "hdv27P3";
            this.hdv27P3.ReadOnly = true;
            this.hdv27P3.Size = new System.Drawing.Size(40, 17);
            this.hdv27P3.TabIndex = 47;
            // 
            // hdv23P3
            // 
            this.hdv23P3.BackColor = System.Drawing.Color.White;
            this.hdv23P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv23P3.Location = new System.Drawing.Point(86, 244);
            this.hdv23P3.Name = "hdv23P3";
            this.hdv23P3.ReadOnly = true;
            this.hdv23P3.Size = new System.Drawing.Size(40, 17);
            this.hdv23P3.TabIndex = 46;
            // 
            // hdv21P3
            // 
            this.hdv21P3.BackColor = System.Drawing.Color.White;
            this.hdv21P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv21P3.Location = new System.Drawing.Point(86, 227);
            this.hdv21P3.Name = "hdv21P3";
            this.hdv21P3.ReadOnly = true;
            this.hdv21P3.Size = new System.Drawing.Size(40, 17);
            this.hdv21P3.TabIndex = 45;
            // 
            // hdv19P3
            // 
            this.hdv19P3.BackColor = System.Drawing.Color.White;
            this.hdv19P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv19P3.Location = new System.Drawing.Point(86, 210);
            this.hdv19P3.Name = "hdv19P3";
            this.hdv19P3.ReadOnly = true;
            this.hdv19P3.Size = new System.Drawing.Size(40, 17);
            this.hdv19P3.TabIndex = 44;
            // 
            // hdv13P3
            // 
            this.hdv13P3.BackColor = System.Drawing.Color.White;
            this.hdv13P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv13P3.Location = new System.Drawing.Point(86, 159);
            this.hdv13P3.Name = "hdv13P3";
            this.hdv13P3.ReadOnly = true;
            this.hdv13P3.Size = new System.Drawing.Size(40, 17);
            this.hdv13P3.TabIndex = 43;
            // 
            // hdv17P3
            // 
            this.hdv17P3.BackColor = System.Drawing.Color.White;
            this.hdv17P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv17P3.Location = new System.Drawing.Point(86, 193);
            this.hdv17P3.Name = "hdv17P3";
            this.hdv17P3.ReadOnly = true;
            this.hdv17P3.Size = new System.Drawing.Size(40, 17);
            this.hdv17P3.TabIndex = 42;
            // 
            // hdv15P3
            // 
            this.hdv15P3.BackColor = System.Drawing.Color.White;
            this.hdv15P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv15P3.Location = new System.Drawing.Point(86, 176);
            this.hdv15P3.Name = "hdv15P3";
            this.hdv15P3.ReadOnly = true;
            this.hdv15P3.Size = new System.Drawing.Size(40, 17);
            this.hdv15P3.TabIndex = 41;
            // 
            // hdv11P3
            // 
            this.hdv11P3.BackColor = System.Drawing.Color.White;
            this.hdv11P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv11P3.Location = new System.Drawing.Point(86, 142);
            this.hdv11P3.Name = "hdv11P3";
            this.hdv11P3.ReadOnly = true;
            this.hdv11P3.Size = new System.Drawing.Size(40, 17);
            this.hdv11P3.TabIndex = 40;
            // 
            // hdv09P3
            // 
            this.hdv09P3.BackColor = System.Drawing.Color.White;
            this.hdv09P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv09P3.Location = new System.Drawing.Point(86, 125);
            this.hdv09P3.Name = "hdv09P3";
            this.hdv09P3.ReadOnly = true;
            this.hdv09P3.Size = new System.Drawing.Size(40, 17);
            this.hdv09P3.TabIndex = 39;
            // 
            // hdv07P3
            // 
            this.hdv07P3.BackColor = System.Drawing.Color.White;
            this.hdv07P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv07P3.Location = new System.Drawing.Point(86, 108);
            this.hdv07P3.Name = "hdv07P3";
            this.hdv07P3.ReadOnly = true;
            this.hdv07P3.Size = new System.Drawing.Size(40, 17);
            this.hdv07P3.TabIndex = 38;
            // 
            // hdv01P3
            // 
            this.hdv01P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv01P3.Location = new System.Drawing.Point(86, 32);
            this.hdv01P3.Name = "hdv01P3";
            this.hdv01P3.ReadOnly = true;
            this.hdv01P3.Size = new System.Drawing.Size(40, 17);
            this.hdv01P3.TabIndex = 37;
            // 
            // hdv05P3
            // 
            this.hdv05P3.BackColor = System.Drawing.Color.White;
            this.hdv05P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv05P3.Location = new System.Drawing.Point(86, 91);
            this.hdv05P3.Name = "hdv05P3";
            this.hdv05P3.ReadOnly = true;
            this.hdv05P3.Size = new System.Drawing.Size(40, 17);
            this.hdv05P3.TabIndex = 36;
            // 
            // hdv03P3
            // 
            this.hdv03P3.BackColor = System.Drawing.Color.White;
            this.hdv03P3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv03P3.Location = new System.Drawing.Point(86, 74);
            this.hdv03P3.Name = "hdv03P3";
            this.hdv03P3.ReadOnly = true;
            this.hdv03P3.Size = new System.Drawing.Size(40, 17);
            this.hdv03P3.TabIndex = 35;
            // 
            // ThdvP3
            // 
            this.ThdvP3.BackColor = System.Drawing.Color.White;
            this.ThdvP3.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdvP3.Location = new System.Drawing.Point(86, 57);
            this.ThdvP3.Name = "ThdvP3";
            this.ThdvP3.ReadOnly = true;
            this.ThdvP3.Size = new System.Drawing.Size(40, 17);
            this.ThdvP3.TabIndex = 34;
            // 
            // hdv31P2
            // 
            this.hdv31P2.BackColor = System.Drawing.Color.White;
            this.hdv31P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv31P2.Location = new System.Drawing.Point(46, 312);
            this.hdv31P2.Name = "hdv31P2";
            this.hdv31P2.ReadOnly = true;
            this.hdv31P2.Size = new System.Drawing.Size(40, 17);
            this.hdv31P2.TabIndex = 33;
            // 
            // hdv25P2
            // 
            this.hdv25P2.BackColor = System.Drawing.Color.White;
            this.hdv25P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv25P2.Location = new System.Drawing.Point(46, 261);
            this.hdv25P2.Name = "hdv25P2";
            this.hdv25P2.ReadOnly = true;
            this.hdv25P2.Size = new System.Drawing.Size(40, 17);
            this.hdv25P2.TabIndex = 32;
            // 
            // hdv29P2
            // 
            this.hdv29P2.BackColor = System.Drawing.Color.White;
            this.hdv29P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv29P2.Location = new System.Drawing.Point(46, 295);
            this.hdv29P2.Name = "hdv29P2";
            this.hdv29P2.ReadOnly = true;
            this.hdv29P2.Size = new System.Drawing.Size(40, 17);
            this.hdv29P2.TabIndex = 31;
            // 
            // hdv27P2
            // 
            this.hdv27P2.BackColor = System.Drawing.Color.White;
            this.hdv27P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv27P2.Location = new System.Drawing.Point(46, 278);
            this.hdv27P2.Name = "hdv27P2";
            this.hdv27P2.ReadOnly = true;
            this.hdv27P2.Size = new System.Drawing.Size(40, 17);
            this.hdv27P2.TabIndex = 30;
            // 
            // hdv23P2
            // 
            this.hdv23P2.BackColor = System.Drawing.Color.White;
            this.hdv23P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv23P2.Location = new System.Drawing.Point(46, 244);
            this.hdv23P2.Name = "hdv23P2";
            this.hdv23P2.ReadOnly = true;
            this.hdv23P2.Size = new System.Drawing.Size(40, 17);
            this.hdv23P2.TabIndex = 29;
            // 
            // hdv21P2
            // 
            this.hdv21P2.BackColor = System.Drawing.Color.White;
            this.hdv21P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv21P2.Location = new System.Drawing.Point(46, 227);
            this.hdv21P2.Name = "hdv21P2";
            this.hdv21P2.ReadOnly = true;
            this.hdv21P2.Size = new System.Drawing.Size(40, 17);
            this.hdv21P2.TabIndex = 28;
            // 
            // hdv19P2
            // 
            this.hdv19P2.BackColor = System.Drawing.Color.White;
            this.hdv19P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv19P2.Location = new System.Drawing.Point(46, 210);
            this.hdv19P2.Name = "hdv19P2";
            this.hdv19P2.ReadOnly = true;
            this.hdv19P2.Size = new System.Drawing.Size(40, 17);
            this.hdv19P2.TabIndex = 27;
            // 
            // hdv13P2
            // 
            this.hdv13P2.BackColor = System.Drawing.Color.White;
            this.hdv13P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv13P2.Location = new System.Drawing.Point(46, 159);
            this.hdv13P2.Name = "hdv13P2";
            this.hdv13P2.ReadOnly = true;
            this.hdv13P2.Size = new System.Drawing.Size(40, 17);
            this.hdv13P2.TabIndex = 26;
            // 
            // hdv17P2
            // 
            this.hdv17P2.BackColor = System.Drawing.Color.White;
            this.hdv17P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv17P2.Location = new System.Drawing.Point(46, 193);
            this.hdv17P2.Name = "hdv17P2";
            this.hdv17P2.ReadOnly = true;
            this.hdv17P2.Size = new System.Drawing.Size(40, 17);
            this.hdv17P2.TabIndex = 25;
            // 
            // hdv15P2
            // 
            this.hdv15P2.BackColor = System.Drawing.Color.White;
            this.hdv15P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv15P2.Location = new System.Drawing.Point(46, 176);
            this.hdv15P2.Name = "hdv15P2";
            this.hdv15P2.ReadOnly = true;
            this.hdv15P2.Size = new System.Drawing.Size(40, 17);
            this.hdv15P2.TabIndex = 24;
            // 
            // hdv11P2
            // 
            this.hdv11P2.BackColor = System.Drawing.Color.White;
            this.hdv11P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv11P2.Location = new System.Drawing.Point(46, 142);
            this.hdv11P2.Name = "hdv11P2";
            this.hdv11P2.ReadOnly = true;
            this.hdv11P2.Size = new System.Drawing.Size(40, 17);
            this.hdv11P2.TabIndex = 23;
            // 
            // hdv09P2
            // 
            this.hdv09P2.BackColor = System.Drawing.Color.White;
            this.hdv09P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv09P2.Location = new System.Drawing.Point(46, 125);
            this.hdv09P2.Name = "hdv09P2";
            this.hdv09P2.ReadOnly = true;
            this.hdv09P2.Size = new System.Drawing.Size(40, 17);
            this.hdv09P2.TabIndex = 22;
            // 
            // hdv07P2
            // 
            this.hdv07P2.BackColor = System.Drawing.Color.White;
            this.hdv07P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv07P2.Location = new System.Drawing.Point(46, 108);
            this.hdv07P2.Name = "hdv07P2";
            this.hdv07P2.ReadOnly = true;
            this.hdv07P2.Size = new System.Drawing.Size(40, 17);
            this.hdv07P2.TabIndex = 21;
            // 
            // hdv01P2
            // 
            this.hdv01P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv01P2.Location = new System.Drawing.Point(46, 32);
            this.hdv01P2.Name = "hdv01P2";
            this.hdv01P2.ReadOnly = true;
            this.hdv01P2.Size = new System.Drawing.Size(40, 17);
            this.hdv01P2.TabIndex = 20;
            // 
            // hdv05P2
            // 
            this.hdv05P2.BackColor = System.Drawing.Color.White;
            this.hdv05P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv05P2.Location = new System.Drawing.Point(46, 91);
            this.hdv05P2.Name = "hdv05P2";
            this.hdv05P2.ReadOnly = true;
            this.hdv05P2.Size = new System.Drawing.Size(40, 17);
            this.hdv05P2.TabIndex = 19;
            // 
            // hdv03P2
            // 
            this.hdv03P2.BackColor = System.Drawing.Color.White;
            this.hdv03P2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv03P2.Location = new System.Drawing.Point(46, 74);
            this.hdv03P2.Name = "hdv03P2";
            this.hdv03P2.ReadOnly = true;
            this.hdv03P2.Size = new System.Drawing.Size(40, 17);
            this.hdv03P2.TabIndex = 18;
            // 
            // ThdvP2
            // 
            this.ThdvP2.BackColor = System.Drawing.Color.White;
            this.ThdvP2.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdvP2.Location = new System.Drawing.Point(46, 57);
            this.ThdvP2.Name = "ThdvP2";
            this.ThdvP2.ReadOnly = true;
            this.ThdvP2.Size = new System.Drawing.Size(40, 17);
            this.ThdvP2.TabIndex = 17;
            // 
            // hdv31P1
            // 
            this.hdv31P1.BackColor = System.Drawing.Color.White;
            this.hdv31P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv31P1.Location = new System.Drawing.Point(6, 312);
            this.hdv31P1.Name = "hdv31P1";
            this.hdv31P1.ReadOnly = true;
            this.hdv31P1.Size = new System.Drawing.Size(40, 17);
            this.hdv31P1.TabIndex = 16;
            // 
            // hdv25P1
            // 
            this.hdv25P1.BackColor = System.Drawing.Color.White;
            this.hdv25P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv25P1.Location = new System.Drawing.Point(6, 261);
            this.hdv25P1.Name = "hdv25P1";
            this.hdv25P1.ReadOnly = true;
            this.hdv25P1.Size = new System.Drawing.Size(40, 17);
            this.hdv25P1.TabIndex = 15;
            // 
            // hdv29P1
            // 
            this.hdv29P1.BackColor = System.Drawing.Color.White;
            this.hdv29P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv29P1.Location = new System.Drawing.Point(6, 295);
            this.hdv29P1.Name = "hdv29P1";
            this.hdv29P1.ReadOnly = true;
            this.hdv29P1.Size = new System.Drawing.Size(40, 17);
            this.hdv29P1.TabIndex = 14;
            // 
            // hdv27P1
            // 
            this.hdv27P1.BackColor = System.Drawing.Color.White;
            this.hdv27P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv27P1.Location = new System.Drawing.Point(6, 278);
            this.hdv27P1.Name = "hdv27P1";
            this.hdv27P1.ReadOnly = true;
            this.hdv27P1.Size = new System.Drawing.Size(40, 17);
            this.hdv27P1.TabIndex = 13;
            // 
            // hdv23P1
            // 
            this.hdv23P1.BackColor = System.Drawing.Color.White;
            this.hdv23P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv23P1.Location = new System.Drawing.Point(6, 244);
            this.hdv23P1.Name = "hdv23P1";
            this.hdv23P1.ReadOnly = true;
            this.hdv23P1.Size = new System.Drawing.Size(40, 17);
            this.hdv23P1.TabIndex = 12;
            // 
            // hdv21P1
            // 
            this.hdv21P1.BackColor = System.Drawing.Color.White;
            this.hdv21P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv21P1.Location = new System.Drawing.Point(6, 227);
            this.hdv21P1.Name = "hdv21P1";
            this.hdv21P1.ReadOnly = true;
            this.hdv21P1.Size = new System.Drawing.Size(40, 17);
            this.hdv21P1.TabIndex = 11;
            // 
            // hdv19P1
            // 
            this.hdv19P1.BackColor = System.Drawing.Color.White;
            this.hdv19P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv19P1.Location = new System.Drawing.Point(6, 210);
            this.hdv19P1.Name = "hdv19P1";
            this.hdv19P1.ReadOnly = true;
            this.hdv19P1.Size = new System.Drawing.Size(40, 17);
            this.hdv19P1.TabIndex = 10;
            // 
            // hdv13P1
            // 
            this.hdv13P1.BackColor = System.Drawing.Color.White;
            this.hdv13P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv13P1.Location = new System.Drawing.Point(6, 159);
            this.hdv13P1.Name = "hdv13P1";
            this.hdv13P1.ReadOnly = true;
            this.hdv13P1.Size = new System.Drawing.Size(40, 17);
            this.hdv13P1.TabIndex = 9;
            // 
            // hdv17P1
            // 
            this.hdv17P1.BackColor = System.Drawing.Color.White;
            this.hdv17P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv17P1.Location = new System.Drawing.Point(6, 193);
            this.hdv17P1.Name = "hdv17P1";
            this.hdv17P1.ReadOnly = true;
            this.hdv17P1.Size = new System.Drawing.Size(40, 17);
            this.hdv17P1.TabIndex = 8;
            // 
            // hdv15P1
            // 
            this.hdv15P1.BackColor = System.Drawing.Color.White;
            this.hdv15P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv15P1.Location = new System.Drawing.Point(6, 176);
            this.hdv15P1.Name = "hdv15P1";
            this.hdv15P1.ReadOnly = true;
            this.hdv15P1.Size = new System.Drawing.Size(40, 17);
            this.hdv15P1.TabIndex = 7;
            // 
            // hdv11P1
            // 
            this.hdv11P1.BackColor = System.Drawing.Color.White;
            this.hdv11P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv11P1.Location = new System.Drawing.Point(6, 142);
            this.hdv11P1.Name = "hdv11P1";
            this.hdv11P1.ReadOnly = true;
            this.hdv11P1.Size = new System.Drawing.Size(40, 17);
            this.hdv11P1.TabIndex = 6;
            // 
            // hdv09P1
            // 
            this.hdv09P1.BackColor = System.Drawing.Color.White;
            this.hdv09P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv09P1.Location = new System.Drawing.Point(6, 125);
            this.hdv09P1.Name = "hdv09P1";
            this.hdv09P1.ReadOnly = true;
            this.hdv09P1.Size = new System.Drawing.Size(40, 17);
            this.hdv09P1.TabIndex = 5;
            // 
            // hdv07P1
            // 
            this.hdv07P1.BackColor = System.Drawing.Color.White;
            this.hdv07P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv07P1.Location = new System.Drawing.Point(6, 108);
            this.hdv07P1.Name = "hdv07P1";
            this.hdv07P1.ReadOnly = true;
            this.hdv07P1.Size = new System.Drawing.Size(40, 17);
            this.hdv07P1.TabIndex = 4;
            // 
            // hdv01P1
            // 
            this.hdv01P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv01P1.Location = new System.Drawing.Point(6, 32);
            this.hdv01P1.Name = "hdv01P1";
            this.hdv01P1.ReadOnly = true;
            this.hdv01P1.Size = new System.Drawing.Size(40, 17);
            this.hdv01P1.TabIndex = 3;
            // 
            // hdv05P1
            // 
            this.hdv05P1.BackColor = System.Drawing.Color.White;
            this.hdv05P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv05P1.Location = new System.Drawing.Point(6, 91);
            this.hdv05P1.Name = "hdv05P1";
            this.hdv05P1.ReadOnly = true;
            this.hdv05P1.Size = new System.Drawing.Size(40, 17);
            this.hdv05P1.TabIndex = 2;
            // 
            // hdv03P1
            // 
            this.hdv03P1.BackColor = System.Drawing.Color.White;
            this.hdv03P1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.hdv03P1.Location = new System.Drawing.Point(6, 74);
            this.hdv03P1.Name = "hdv03P1";
            this.hdv03P1.ReadOnly = true;
            this.hdv03P1.Size = new System.Drawing.Size(40, 17);
            this.hdv03P1.TabIndex = 1;
            // 
            // ThdvP1
            // 
            this.ThdvP1.BackColor = System.Drawing.Color.White;
            this.ThdvP1.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ThdvP1.Location = new System.Drawing.Point(6, 57);
            this.ThdvP1.Name = "ThdvP1";
            this.ThdvP1.ReadOnly = true;
            this.ThdvP1.Size = new System.Drawing.Size(40, 17);
            this.ThdvP1.TabIndex = 0;
            // 
            // chartHarmonics
            // 
            this.chartHarmonics.BackColor = System.Drawing.Color.Transparent;
            this.chartHarmonics.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            chartArea4.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.IsMarginVisible = false;
            chartArea4.AxisX.LabelStyle.IsStaggered = true;
            chartArea4.BackColor = System.Drawing.Color.Transparent;
            chartArea4.CursorX.IsUserEnabled = true;
            chartArea4.CursorX.IsUserSelectionEnabled = true;
            chartArea4.CursorY.IsUserEnabled = true;
            chartArea4.CursorY.IsUserSelectionEnabled = true;
            chartArea4.Name = "ChartArea";
            this.chartHarmonics.ChartAreas.Add(chartArea4);
            this.chartHarmonics.Dock = System.Windows.Forms.DockStyle.Fill;
            legend4.BackColor = System.Drawing.Color.Transparent;
            legend4.DockedToChartArea = "ChartArea";
            legend4.Name = "Legend";
            legend4.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
            this.chartHarmonics.Legends.Add(legend4);
            this.chartHarmonics.Location = new System.Drawing.Point(0, 0);
            this.chartHarmonics.Name = "chartHarmonics";
            series10.ChartArea = "ChartArea";
            series10.Legend = "Legend";
            series10.LegendText = "R&";
            series10.Name = "Series3";
            series11.ChartArea = "ChartArea";
            series11.Legend = "Legend";
            series11.LegendText = "T&R";
            series11.Name = "Series2";
            series12.ChartArea = "ChartArea";
            series12.Legend = "Legend";
            series12.LegendText = "R&S";
            series12.Name = "Series1";
            this.chartHarmonics.Series.Add(series10);
            this.chartHarmonics.Series.Add(series11);
            this.chartHarmonics.Series.Add(series12);
            this.chartHarmonics.Size = new System.Drawing.Size(590, 410);
            this.chartHarmonics.TabIndex = 0;
            // 
            // splitContainerTab4Layer5
            // 
            this.splitContainerTab4Layer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTab4Layer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTab4Layer5.Name = "splitContainerTab4Layer5";
            // 
            // splitContainerTab4Layer5.Panel1
            // 
            this.splitContainerTab4Layer5.Panel1.Controls.Add(this.groupBox4);
            // 
            // splitContainerTab4Layer5.Panel2
            // 
            this.splitContainerTab4Layer5.Panel2.Controls.Add(this.groupBox8);
            this.splitContainerTab4Layer5.Size = new System.Drawing.Size(898, 81);
            this.splitContainerTab4Layer5.SplitterDistance = 301;
            this.splitContainerTab4Layer5.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonHarmonicRate);
            this.groupBox4.Controls.Add(this.radioButtonHarmonicAmp);
            this.groupBox4.Location = new System.Drawing.Point(33, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(95, 34);
            this.groupBox4.TabIndex = 301;
            this.groupBox4.TabStop = false;
            // 
            // radioButtonHarmonicRate
            // 
            this.radioButtonHarmonicRate.AutoSize = true;
            this.radioButtonHarmonicRate.Checked = true;
            this.radioButtonHarmonicRate.Location = new System.Drawing.Point(13, 12);
            this.radioButtonHarmonicRate.Name = "radioButtonHarmonicRate";
            this.radioButtonHarmonicRate.Size = new System.Drawing.Size(33, 17);
            this.radioButtonHarmonicRate.TabIndex = 290;
            this.radioButtonHarmonicRate.TabStop = true;
            this.radioButtonHarmonicRate.Text = "Oran";
            this.radioButtonHarmonicRate.UseVisualStyleBackColor = true;
            this.radioButtonHarmonicRate.CheckedChanged += new System.EventHandler(this.radioButtonHarmonicRate_CheckedChanged);
            // 
            // radioButtonHarmonicAmp
            // 
            this.radioButtonHarmonicAmp.AutoSize = true;
            this.radioButtonHarmonicAmp.Location = new System.Drawing.Point(57, 12);
            this.radioButtonHarmonicAmp.Name = "radioButtonHarmonicAmp";
            this.radioButtonHarmonicAmp.Size = new System.Drawing.Size(32, 17);
            this.radioButtonHarmonicAmp.TabIndex = 291;
            this.radioButtonHarmonicAmp.Text = "VA";
            this.radioButtonHarmonicAmp.UseVisualStyleBackColor = true;
            this.radioButtonHarmonicAmp.CheckedChanged += new System.EventHandler(this.radioButtonHarmonicAmp_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.radioButtonHarmonicAmper);
            this.groupBox8.Controls.Add(this.radioButtonHarmonicVoltage);
            this.groupBox8.Location = new System.Drawing.Point(19, 17);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(95, 34);
            this.groupBox8.TabIndex = 303;
            this.groupBox8.TabStop = false;
            // 
            // radioButtonHarmonicAmper
            // 
            this.radioButtonHarmonicAmper.AutoSize = true;
            this.radioButtonHarmonicAmper.Location = new System.Drawing.Point(48, 12);
            this.radioButtonHarmonicAmper.Name = "radioButtonHarmonicAmper";
            this.radioButtonHarmonicAmper.Size = new System.Drawing.Size(32, 17);
            this.radioButtonHarmonicAmper.TabIndex = 293;
            this.radioButtonHarmonicAmper.Text = "A";
            this.radioButtonHarmonicAmper.UseVisualStyleBackColor = true;
            this.radioButtonHarmonicAmper.CheckedChanged += new System.EventHandler(this.radioButtonHarmonicAmper_CheckedChanged);
            // 
            // radioButtonHarmonicVoltage
            // 
            this.radioButtonHarmonicVoltage.AutoSize = true;
            this.radioButtonHarmonicVoltage.Checked = true;
            this.radioButtonHarmonicVoltage.Location = new System.Drawing.Point(10, 12);
            this.radioButtonHarmonicVoltage.Name = "radioButtonHarmonicVoltage";
            this.radioButtonHarmonicVoltage.Size = new System.Drawing.Size(32, 17);
            this.radioButtonHarmonicVoltage.TabIndex = 292;
            this.radioButtonHarmonicVoltage.TabStop = true;
            this.radioButtonHarmonicVoltage.Text = "V";
            this.radioButtonHarmonicVoltage.UseVisualStyleBackColor = true;
            this.radioButtonHarmonicVoltage.CheckedChanged += new System.EventHandler(this.radioButtonHarmonicVoltage_CheckedChanged);
            // 
            // tabPageHarmonics
            // 
            this.tabPageHarmonics.Controls.Add(this.splitContainerTabPage4Layer2);
            this.tabPageHarmonics.Location = new System.Drawing.Point(4, 22);
            this.tabPageHarmonics.Name = "tabPageHarmonics";
            this.tabPageHarmonics.Size = new System.Drawing.Size(898, 540);
            this.tabPageHarmonics.TabIndex = 3;
            this.tabPageHarmonics.Text = "Harmonikler";
            this.tabPageHarmonics.UseVisualStyleBackColor = true;
            // 
            // splitContainerTabPage4Layer2
            // 
            this.splitContainerTabPage4Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage4Layer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage4Layer2.IsSplitterFixed = true;
            this.splitContainerTabPage4Layer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage4Layer2.Name = "splitContainerTabPage4Layer2";
            this.splitContainerTabPage4Layer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage4Layer2.Panel1
            // 
            this.splitContainerTabPage4Layer2.Panel1.Controls.Add(this.splitContainerTab4Layer6);
            // 
            // splitContainerTabPage4Layer2.Panel2
            // 
            this.splitContainerTabPage4Layer2.Panel2.Controls.Add(this.splitContainerTabPage4Layer3);
            this.splitContainerTabPage4Layer2.Size = new System.Drawing.Size(898, 540);
            this.splitContainerTabPage4Layer2.SplitterDistance = 47;
            this.splitContainerTabPage4Layer2.SplitterWidth = 1;
            this.splitContainerTabPage4Layer2.TabIndex = 0;
            // 
            // splitContainerTab4Layer6
            // 
            this.splitContainerTab4Layer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTab4Layer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTab4Layer6.Name = "splitContainerTab4Layer6";
            // 
            // splitContainerTab4Layer6.Panel1
            // 
            this.splitContainerTab4Layer6.Panel1.Controls.Add(this.labelReportInfo4);
            this.splitContainerTab4Layer6.Panel1.Controls.Add(this.linkLabelCreateReport4);
            // 
            // splitContainerTab4Layer6.Panel2
            // 
            this.splitContainerTab4Layer6.Panel2.Controls.Add(this.buttonHBack);
            this.splitContainerTab4Layer6.Panel2.Controls.Add(this.buttonHNext);
            this.splitContainerTab4Layer6.Size = new System.Drawing.Size(898, 47);
            this.splitContainerTab4Layer6.SplitterDistance = 786;
            this.splitContainerTab4Layer6.TabIndex = 0;
            // 
            // labelReportInfo4
            // 
            this.labelReportInfo4.AutoSize = true;
            this.labelReportInfo4.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo4.Name = "labelReportInfo4";
            this.labelReportInfo4.Size = new System.Drawing.Size(178, 13);
            this.labelReportInfo4.TabIndex = 7;
            this.labelReportInfo4.Text = "Lütfen bir zaman seçimi yapınız..";
            // 
            // linkLabelCreateReport4
            // 
            this.linkLabelCreateReport4.AutoSize = true;
            this.linkLabelCreateReport4.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport4.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport4.Name = "linkLabelCreateReport4";
            this.linkLabelCreateReport4.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport4.TabIndex = 6;
            this.linkLabelCreateReport4.TabStop = true;
            this.linkLabelCreateReport4.Text = "Rapor Oluştur";
            this.linkLabelCreateReport4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateReport4_LinkClicked);
            // 
            // buttonHBack
            // 
            this.buttonHBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonHBack.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.leftArrow;
            this.buttonHBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonHBack.Location = new System.Drawing.Point(25, 14);
            this.buttonHBack.Name = "buttonHBack";
            this.buttonHBack.Size = new System.Drawing.Size(26, 18);
            this.buttonHBack.TabIndex = 7;
            this.buttonHBack.UseVisualStyleBackColor = false;
            this.buttonHBack.Click += new System.EventHandler(this.buttonHBack_Click);
            // 
            // buttonHNext
            // 
            this.buttonHNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonHNext.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.rightArrow;
            this.buttonHNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonHNext.Location = new System.Drawing.Point(57, 14);
            this.buttonHNext.Name = "buttonHNext";
            this.buttonHNext.Size = new System.Drawing.Size(26, 18);
            this.buttonHNext.TabIndex = 6;
            this.buttonHNext.UseVisualStyleBackColor = false;
            this.buttonHNext.Click += new System.EventHandler(this.buttonHNext_Click);
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            this.chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(892, 228);
            this.chart1.TabIndex = 1;
            // 
            // splitContainerLayer4
            // 
            this.splitContainerLayer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer4.IsSplitterFixed = true;
            this.splitContainerLayer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer4.Name = "splitContainerLayer4";
            this.splitContainerLayer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer4.Panel1
            // 
            this.splitContainerLayer4.Panel1.Controls.Add(this.chart1);
            // 
            // splitContainerLayer4.Panel2
            // 
            this.splitContainerLayer4.Panel2.Controls.Add(this.splitContainerLayer6);
            this.splitContainerLayer4.Size = new System.Drawing.Size(892, 254);
            this.splitContainerLayer4.SplitterDistance = 228;
            this.splitContainerLayer4.SplitterWidth = 1;
            this.splitContainerLayer4.TabIndex = 0;
            // 
            // splitContainerLayer6
            // 
            this.splitContainerLayer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer6.IsSplitterFixed = true;
            this.splitContainerLayer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer6.Name = "splitContainerLayer6";
            // 
            // splitContainerLayer6.Panel1
            // 
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonImportExportActive);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonExportActiveInductiveCapacitive);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonImportActiveInductiveCapacitive);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonImportInductiveCapacitiveRate);
            this.splitContainerLayer6.Panel1.Controls.Add(this.radioButtonExportInductiveCapacitiveRate);
            // 
            // splitContainerLayer6.Panel2
            // 
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton3D);
            this.splitContainerLayer6.Panel2.Controls.Add(this.radioButton2D);
            this.splitContainerLayer6.Size = new System.Drawing.Size(892, 25);
            this.splitContainerLayer6.SplitterDistance = 767;
            this.splitContainerLayer6.TabIndex = 6;
            // 
            // radioButtonImportExportActive
            // 
            this.radioButtonImportExportActive.AutoSize = true;
            this.radioButtonImportExportActive.Location = new System.Drawing.Point(612, 5);
            this.radioButtonImportExportActive.Name = "radioButtonImportExportActive";
            this.radioButtonImportExportActive.Size = new System.Drawing.Size(113, 17);
            this.radioButtonImportExportActive.TabIndex = 10;
            this.radioButtonImportExportActive.Text = "Çekilen-Verilen Aktif";
            this.radioButtonImportExportActive.UseVisualStyleBackColor = true;
            this.radioButtonImportExportActive.CheckedChanged += new System.EventHandler(this.radioButtonImportExportActive_CheckedChanged);
            // 
            // radioButtonExportActiveInductiveCapacitive
            // 
            this.radioButtonExportActiveInductiveCapacitive.AutoSize = true;
            this.radioButtonExportActiveInductiveCapacitive.Location = new System.Drawing.Point(455, 5);
            this.radioButtonExportActiveInductiveCapacitive.Name = "radioButtonExportActiveInductiveCapacitive";
            this.radioButtonExportActiveInductiveCapacitive.Size = new System.Drawing.Size(143, 17);
            this.radioButtonExportActiveInductiveCapacitive.TabIndex = 12;
            this.radioButtonExportActiveInductiveCapacitive.Text = "Çekilen Aktif-End-Kapasitif";
            this.radioButtonExportActiveInductiveCapacitive.UseVisualStyleBackColor = true;
            this.radioButtonExportActiveInductiveCapacitive.CheckedChanged += new System.EventHandler(this.radioButtonExportActiveInductiveCapacitive_CheckedChanged);
            // 
            // radioButtonImportActiveInductiveCapacitive
            // 
            this.radioButtonImportActiveInductiveCapacitive.AutoSize = true;
            this.radioButtonImportActiveInductiveCapacitive.Checked = true;
            this.radioButtonImportActiveInductiveCapacitive.Location = new System.Drawing.Point(153, 5);
            this.radioButtonImportActiveInductiveCapacitive.Name = "radioButtonImportActiveInductiveCapacitive";
            this.radioButtonImportActiveInductiveCapacitive.Size = new System.Drawing.Size(143, 17);
            this.radioButtonImportActiveInductiveCapacitive.TabIndex = 14;
            this.radioButtonImportActiveInductiveCapacitive.TabStop = true;
            this.radioButtonImportActiveInductiveCapacitive.Text = "Çekilen Aktif-End-Kapasitif";
            this.radioButtonImportActiveInductiveCapacitive.UseVisualStyleBackColor = true;
            this.radioButtonImportActiveInductiveCapacitive.CheckedChanged += new System.EventHandler(this.radioButtonActiveInductiveCapacitive_CheckedChanged);
            // 
            // radioButtonImportInductiveCapacitiveRate
            // 
            this.radioButtonImportInductiveCapacitiveRate.AutoSize = true;
            this.radioButtonImportInductiveCapacitiveRate.Location = new System.Drawing.Point(8, 5);
            this.radioButtonImportInductiveCapacitiveRate.Name = "radioButtonImportInductiveCapacitiveRate";
            this.radioButtonImportInductiveCapacitiveRate.Size = new System.Drawing.Size(132, 17);
            this.radioButtonImportInductiveCapacitiveRate.TabIndex = 13;
            this.radioButtonImportInductiveCapacitiveRate.Text = "Çekilen End-Kap Oranı";
            this.radioButtonImportInductiveCapacitiveRate.UseVisualStyleBackColor = true;
            this.radioButtonImportInductiveCapacitiveRate.CheckedChanged += new System.EventHandler(this.radioButtonInductiveCapacitiveRate_CheckedChanged);
            // 
            // radioButtonExportInductiveCapacitiveRate
            // 
            this.radioButtonExportInductiveCapacitiveRate.AutoSize = true;
            this.radioButtonExportInductiveCapacitiveRate.Location = new System.Drawing.Point(315, 5);
            this.radioButtonExportInductiveCapacitiveRate.Name = "radioButtonExportInductiveCapacitiveRate";
            this.radioButtonExportInductiveCapacitiveRate.Size = new System.Drawing.Size(121, 17);
            this.radioButtonExportInductiveCapacitiveRate.TabIndex = 11;
            this.radioButtonExportInductiveCapacitiveRate.Text = "Verilen End-Kap Oranı";
            this.radioButtonExportInductiveCapacitiveRate.UseVisualStyleBackColor = true;
            this.radioButtonExportInductiveCapacitiveRate.CheckedChanged += new System.EventHandler(this.radioButtonExportInductiveCapacitiveRate_CheckedChanged);
            // 
            // radioButton3D
            // 
            this.radioButton3D.AutoSize = true;
            this.radioButton3D.Location = new System.Drawing.Point(55, 5);
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.Size = new System.Drawing.Size(38, 17);
            this.radioButton3D.TabIndex = 1;
            this.radioButton3D.Text = "3D";
            this.radioButton3D.UseVisualStyleBackColor = true;
            this.radioButton3D.CheckedChanged += new System.EventHandler(this.radioButton3D_CheckedChanged);
            // 
            // radioButton2D
            // 
            this.radioButton2D.AutoSize = true;
            this.radioButton2D.Checked = true;
            this.radioButton2D.Location = new System.Drawing.Point(15, 5);
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.Size = new System.Drawing.Size(38, 17);
            this.radioButton2D.TabIndex = 0;
            this.radioButton2D.TabStop = true;
            this.radioButton2D.Text = "2D";
            this.radioButton2D.UseVisualStyleBackColor = true;
            this.radioButton2D.CheckedChanged += new System.EventHandler(this.radioButton2D_CheckedChanged);
            // 
            // tabPageMeasurements
            // 
            this.tabPageMeasurements.Controls.Add(this.splitContainerTabPage2Layer2);
            this.tabPageMeasurements.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasurements.Name = "tabPageMeasurements";
            this.tabPageMeasurements.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasurements.Size = new System.Drawing.Size(898, 540);
            this.tabPageMeasurements.TabIndex = 1;
            this.tabPageMeasurements.Text = "Ölçümler";
            this.tabPageMeasurements.UseVisualStyleBackColor = true;
            // 
            // splitContainerTabPage2Layer2
            // 
            this.splitContainerTabPage2Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTabPage2Layer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainerTabPage2Layer2.Name = "splitContainerTabPage2Layer2";
            this.splitContainerTabPage2Layer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer2.Panel1
            // 
            this.splitContainerTabPage2Layer2.Panel1.Controls.Add(this.splitContainerLayer5);
            // 
            // splitContainerTabPage2Layer2.Panel2
            // 
            this.splitContainerTabPage2Layer2.Panel2.Controls.Add(this.splitContainerTabPage2Layer3);
            this.splitContainerTabPage2Layer2.Size = new System.Drawing.Size(892, 534);
            this.splitContainerTabPage2Layer2.SplitterDistance = 49;
            this.splitContainerTabPage2Layer2.SplitterWidth = 1;
            this.splitContainerTabPage2Layer2.TabIndex = 0;
            // 
            // splitContainerLayer5
            // 
            this.splitContainerLayer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer5.Name = "splitContainerLayer5";
            // 
            // splitContainerLayer5.Panel1
            // 
            this.splitContainerLayer5.Panel1.Controls.Add(this.labelReportInfo2);
            this.splitContainerLayer5.Panel1.Controls.Add(this.linkLabelCreateReport2);
            // 
            // splitContainerLayer5.Panel2
            // 
            this.splitContainerLayer5.Panel2.Controls.Add(this.panelDayIterator);
            this.splitContainerLayer5.Size = new System.Drawing.Size(892, 49);
            this.splitContainerLayer5.SplitterDistance = 866;
            this.splitContainerLayer5.SplitterWidth = 1;
            this.splitContainerLayer5.TabIndex = 0;
            // 
            // labelReportInfo2
            // 
            this.labelReportInfo2.AutoSize = true;
            this.labelReportInfo2.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo2.Name = "labelReportInfo2";
            this.labelReportInfo2.Size = new System.Drawing.Size(252, 13);
            this.labelReportInfo2.TabIndex = 3;
            this.labelReportInfo2.Text = "Lütfen bir aralık belirleyip tarih seçmelisiniz..";
            // 
            // linkLabelCreateReport2
            // 
            this.linkLabelCreateReport2.AutoSize = true;
            this.linkLabelCreateReport2.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport2.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport2.Name = "linkLabelCreateReport2";
            this.linkLabelCreateReport2.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport2.TabIndex = 2;
            this.linkLabelCreateReport2.TabStop = true;
            this.linkLabelCreateReport2.Text = "Rapor Oluştur";
            this.linkLabelCreateReport2.Click += new System.EventHandler(this.linkLabelCreateReport2_Click);
            // 
            // panelDayIterator
            // 
            this.panelDayIterator.Controls.Add(this.buttonBack);
            this.panelDayIterator.Controls.Add(this.buttonNext);
            this.panelDayIterator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDayIterator.Location = new System.Drawing.Point(0, 0);
            this.panelDayIterator.Name = "panelDayIterator";
            this.panelDayIterator.Size = new System.Drawing.Size(25, 49);
            this.panelDayIterator.TabIndex = 0;
            this.panelDayIterator.Visible = false;
            // 
            // buttonBack
            // 
            this.buttonBack.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.leftArrow;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonBack.Location = new System.Drawing.Point(10, 16);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(26, 18);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.rightArrow;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNext.Location = new System.Drawing.Point(42, 16);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(26, 18);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // splitContainerTabPage2Layer3
            // 
            this.splitContainerTabPage2Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerTabPage2Layer3.IsSplitterFixed = true;
            this.splitContainerTabPage2Layer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage2Layer3.Name = "splitContainerTabPage2Layer3";
            this.splitContainerTabPage2Layer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer3.Panel1
            // 
            this.splitContainerTabPage2Layer3.Panel1.Controls.Add(this.splitContainerTabPage2Layer4);
            // 
            // splitContainerTabPage2Layer3.Panel2
            // 
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.linkLabelDocumentReport);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonVoltageCurrent);
            this.splitContainerTabPage2Layer3.Panel2.Controls.Add(this.radioButtonActivePowerReactivePower);
            this.splitContainerTabPage2Layer3.Size = new System.Drawing.Size(892, 484);
            this.splitContainerTabPage2Layer3.SplitterDistance = 458;
            this.splitContainerTabPage2Layer3.SplitterWidth = 1;
            this.splitContainerTabPage2Layer3.TabIndex = 0;
            // 
            // splitContainerTabPage2Layer4
            // 
            this.splitContainerTabPage2Layer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTabPage2Layer4.IsSplitterFixed = true;
            this.splitContainerTabPage2Layer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTabPage2Layer4.Name = "splitContainerTabPage2Layer4";
            this.splitContainerTabPage2Layer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerTabPage2Layer4.Panel1
            // 
            this.splitContainerTabPage2Layer4.Panel1.Controls.Add(this.chartVoltages);
            // 
            // splitContainerTabPage2Layer4.Panel2
            // 
            this.splitContainerTabPage2Layer4.Panel2.Controls.Add(this.chartCurrents);
            this.splitContainerTabPage2Layer4.Size = new System.Drawing.Size(892, 458);
            this.splitContainerTabPage2Layer4.SplitterDistance = 232;
            this.splitContainerTabPage2Layer4.SplitterWidth = 1;
            this.splitContainerTabPage2Layer4.TabIndex = 0;
            // 
            // chartVoltages
            // 
            this.chartVoltages.BackColor = System.Drawing.Color.Transparent;
            this.chartVoltages.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chartVoltages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartVoltages.Location = new System.Drawing.Point(0, 0);
            this.chartVoltages.Name = "chartVoltages";
            this.chartVoltages.Size = new System.Drawing.Size(892, 232);
            this.chartVoltages.TabIndex = 1;
            this.chartVoltages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartVoltages_MouseMove);
            // 
            // chartCurrents
            // 
            this.chartCurrents.BackColor = System.Drawing.Color.Transparent;
            this.chartCurrents.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            this.chartCurrents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCurrents.Location = new System.Drawing.Point(0, 0);
            this.chartCurrents.Name = "chartCurrents";
            this.chartCurrents.Size = new System.Drawing.Size(892, 225);
            this.chartCurrents.TabIndex = 1;
            this.chartCurrents.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartCurrents_MouseMove);
            // 
            // linkLabelDocumentReport
            // 
            this.linkLabelDocumentReport.AutoSize = true;
            this.linkLabelDocumentReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelDocumentReport.LinkColor = System.Drawing.Color.Black;
            this.linkLabelDocumentReport.Location = new System.Drawing.Point(858, 0);
            this.linkLabelDocumentReport.Name = "linkLabelDocumentReport";
            this.linkLabelDocumentReport.Size = new System.Drawing.Size(34, 13);
            this.linkLabelDocumentReport.TabIndex = 12;
            this.linkLabelDocumentReport.TabStop = true;
            this.linkLabelDocumentReport.Text = "Rapor";
            this.linkLabelDocumentReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocumentReport_LinkClicked);
            // 
            // radioButtonVoltageCurrent
            // 
            this.radioButtonVoltageCurrent.AutoSize = true;
            this.radioButtonVoltageCurrent.Checked = true;
            this.radioButtonVoltageCurrent.Location = new System.Drawing.Point(262, 4);
            this.radioButtonVoltageCurrent.Name = "radioButtonVoltageCurrent";
            this.radioButtonVoltageCurrent.Size = new System.Drawing.Size(88, 17);
            this.radioButtonVoltageCurrent.TabIndex = 10;
            this.radioButtonVoltageCurrent.TabStop = true;
            this.radioButtonVoltageCurrent.Text = "Gerilim-Akım";
            this.radioButtonVoltageCurrent.UseVisualStyleBackColor = true;
            this.radioButtonVoltageCurrent.CheckedChanged += new System.EventHandler(this.radioButtonVoltageCurrent_CheckedChanged);
            // 
            // radioButtonActivePowerReactivePower
            // 
            this.radioButtonActivePowerReactivePower.AutoSize = true;
            this.radioButtonActivePowerReactivePower.Location = new System.Drawing.Point(366, 4);
            this.radioButtonActivePowerReactivePower.Name = "radioButtonActivePowerReactivePower";
            this.radioButtonActivePowerReactivePower.Size = new System.Drawing.Size(135, 17);
            this.radioButtonActivePowerReactivePower.TabIndex = 11;
            this.radioButtonActivePowerReactivePower.TabStop = true;
            this.radioButtonActivePowerReactivePower.Text = "Aktif Güç - Reaktif Güç";
            this.radioButtonActivePowerReactivePower.UseVisualStyleBackColor = true;
            this.radioButtonActivePowerReactivePower.CheckedChanged += new System.EventHandler(this.radioButtonActiveReactive_CheckedChanged);
            // 
            // tabPageCompensation
            // 
            this.tabPageCompensation.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCompensation.Controls.Add(this.splitContainerLayer2);
            this.tabPageCompensation.Location = new System.Drawing.Point(4, 22);
            this.tabPageCompensation.Name = "tabPageCompensation";
            this.tabPageCompensation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCompensation.Size = new System.Drawing.Size(898, 540);
            this.tabPageCompensation.TabIndex = 0;
            this.tabPageCompensation.Text = "Kompanzasyon";
            this.tabPageCompensation.UseVisualStyleBackColor = true;
            // 
            // splitContainerLayer2
            // 
            this.splitContainerLayer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer2.IsSplitterFixed = true;
            this.splitContainerLayer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainerLayer2.Name = "splitContainerLayer2";
            this.splitContainerLayer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer2.Panel1
            // 
            this.splitContainerLayer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainerLayer2.Panel2
            // 
            this.splitContainerLayer2.Panel2.Controls.Add(this.splitContainerLayer3);
            this.splitContainerLayer2.Size = new System.Drawing.Size(892, 534);
            this.splitContainerLayer2.SplitterDistance = 43;
            this.splitContainerLayer2.SplitterWidth = 1;
            this.splitContainerLayer2.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.linkLabelCreateReport1);
            this.splitContainer1.Panel1.Controls.Add(this.labelReportInfo1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelCounterSelection);
            this.splitContainer1.Size = new System.Drawing.Size(892, 43);
            this.splitContainer1.SplitterDistance = 363;
            this.splitContainer1.TabIndex = 2;
            // 
            // linkLabelCreateReport1
            // 
            this.linkLabelCreateReport1.AutoSize = true;
            this.linkLabelCreateReport1.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport1.Location = new System.Drawing.Point(5, 5);
            this.linkLabelCreateReport1.Name = "linkLabelCreateReport1";
            this.linkLabelCreateReport1.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport1.TabIndex = 1;
            this.linkLabelCreateReport1.TabStop = true;
            this.linkLabelCreateReport1.Text = "Rapor Oluştur";
            this.linkLabelCreateReport1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateReport1_LinkClicked);
            // 
            // labelReportInfo1
            // 
            this.labelReportInfo1.AutoSize = true;
            this.labelReportInfo1.Location = new System.Drawing.Point(5, 27);
            this.labelReportInfo1.Name = "labelReportInfo1";
            this.labelReportInfo1.Size = new System.Drawing.Size(248, 13);
            this.labelReportInfo1.TabIndex = 0;
            this.labelReportInfo1.Text = "Lütfen bir aralık belirleyip tarih seçmelisiniz..";
            this.labelReportInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelCounterSelection
            // 
            this.panelCounterSelection.Controls.Add(this.splitContainer2);
            this.panelCounterSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCounterSelection.Location = new System.Drawing.Point(0, 0);
            this.panelCounterSelection.Name = "panelCounterSelection";
            this.panelCounterSelection.Size = new System.Drawing.Size(525, 43);
            this.panelCounterSelection.TabIndex = 3;
            this.panelCounterSelection.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.checkBoxRelative);
            this.splitContainer2.Panel1.Controls.Add(this.radioButtonConsumed);
            this.splitContainer2.Panel1.Controls.Add(this.radioButtonComputerMeter);
            this.splitContainer2.Panel1.Controls.Add(this.radioButtonDeviceMeter);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonEnergyBack);
            this.splitContainer2.Panel2.Controls.Add(this.buttonEnergyNext);
            this.splitContainer2.Size = new System.Drawing.Size(525, 43);
            this.splitContainer2.SplitterDistance = 499;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 9;
            // 
            // checkBoxRelative
            // 
            this.checkBoxRelative.AutoSize = true;
            this.checkBoxRelative.Location = new System.Drawing.Point(330, 15);
            this.checkBoxRelative.Name = "checkBoxRelative";
            this.checkBoxRelative.Size = new System.Drawing.Size(49, 17);
            this.checkBoxRelative.TabIndex = 3;
            this.checkBoxRelative.Text = "Bağıl";
            this.checkBoxRelative.UseVisualStyleBackColor = true;
            this.checkBoxRelative.Visible = false;
            this.checkBoxRelative.CheckedChanged += new System.EventHandler(this.checkBoxTotalDerivative_CheckedChanged);
            // 
            // radioButtonConsumed
            // 
            this.radioButtonConsumed.AutoSize = true;
            this.radioButtonConsumed.Location = new System.Drawing.Point(10, 15);
            this.radioButtonConsumed.Name = "radioButtonConsumed";
            this.radioButtonConsumed.Size = new System.Drawing.Size(69, 17);
            this.radioButtonConsumed.TabIndex = 0;
            this.radioButtonConsumed.TabStop = true;
            this.radioButtonConsumed.Text = "Tüketilen";
            this.radioButtonConsumed.UseVisualStyleBackColor = true;
            this.radioButtonConsumed.CheckedChanged += new System.EventHandler(this.radioButtonConsumed_CheckedChanged);
            // 
            // radioButtonComputerMeter
            // 
            this.radioButtonComputerMeter.AutoSize = true;
            this.radioButtonComputerMeter.Location = new System.Drawing.Point(98, 15);
            this.radioButtonComputerMeter.Name = "radioButtonComputerMeter";
            this.radioButtonComputerMeter.Size = new System.Drawing.Size(104, 17);
            this.radioButtonComputerMeter.TabIndex = 1;
            this.radioButtonComputerMeter.TabStop = true;
            this.radioButtonComputerMeter.Text = "Bilgisayar Sayacı";
            this.radioButtonComputerMeter.UseVisualStyleBackColor = true;
            this.radioButtonComputerMeter.CheckedChanged += new System.EventHandler(this.radioButtonComputerMeter_CheckedChanged);
            // 
            // radioButtonDeviceMeter
            // 
            this.radioButtonDeviceMeter.AutoSize = true;
            this.radioButtonDeviceMeter.Location = new System.Drawing.Point(214, 15);
            this.radioButtonDeviceMeter.Name = "radioButtonDeviceMeter";
            this.radioButtonDeviceMeter.Size = new System.Drawing.Size(86, 17);
            this.radioButtonDeviceMeter.TabIndex = 2;
            this.radioButtonDeviceMeter.TabStop = true;
            this.radioButtonDeviceMeter.Text = "Cihaz Sayacı";
            this.radioButtonDeviceMeter.UseVisualStyleBackColor = true;
            this.radioButtonDeviceMeter.CheckedChanged += new System.EventHandler(this.radioButtonDeviceMeter_CheckedChanged);
            // 
            // buttonEnergyBack
            // 
            this.buttonEnergyBack.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.leftArrow;
            this.buttonEnergyBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonEnergyBack.Location = new System.Drawing.Point(3, 15);
            this.buttonEnergyBack.Name = "buttonEnergyBack";
            this.buttonEnergyBack.Size = new System.Drawing.Size(26, 18);
            this.buttonEnergyBack.TabIndex = 8;
            this.buttonEnergyBack.UseVisualStyleBackColor = true;
            this.buttonEnergyBack.Click += new System.EventHandler(this.buttonEnergyBack_Click);
            // 
            // buttonEnergyNext
            // 
            this.buttonEnergyNext.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.rightArrow;
            this.buttonEnergyNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonEnergyNext.Location = new System.Drawing.Point(35, 15);
            this.buttonEnergyNext.Name = "buttonEnergyNext";
            this.buttonEnergyNext.Size = new System.Drawing.Size(26, 18);
            this.buttonEnergyNext.TabIndex = 7;
            this.buttonEnergyNext.UseVisualStyleBackColor = true;
            this.buttonEnergyNext.Click += new System.EventHandler(this.buttonEnergyNext_Click);
            // 
            // splitContainerLayer3
            // 
            this.splitContainerLayer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer3.Name = "splitContainerLayer3";
            this.splitContainerLayer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer3.Panel1
            // 
            this.splitContainerLayer3.Panel1.Controls.Add(this.dataGridViewCompensation);
            // 
            // splitContainerLayer3.Panel2
            // 
            this.splitContainerLayer3.Panel2.Controls.Add(this.splitContainerLayer4);
            this.splitContainerLayer3.Size = new System.Drawing.Size(892, 490);
            this.splitContainerLayer3.SplitterDistance = 235;
            this.splitContainerLayer3.SplitterWidth = 1;
            this.splitContainerLayer3.TabIndex = 0;
            // 
            // tabControlStatistics
            // 
            this.tabControlStatistics.Controls.Add(this.tabPageCompensation);
            this.tabControlStatistics.Controls.Add(this.tabPageCost);
            this.tabControlStatistics.Controls.Add(this.tabPageMeasurements);
            this.tabControlStatistics.Controls.Add(this.tabPageHarmonics);
            this.tabControlStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlStatistics.Location = new System.Drawing.Point(0, 0);
            this.tabControlStatistics.Name = "tabControlStatistics";
            this.tabControlStatistics.SelectedIndex = 0;
            this.tabControlStatistics.Size = new System.Drawing.Size(906, 566);
            this.tabControlStatistics.TabIndex = 0;
            // 
            // tabPageCost
            // 
            this.tabPageCost.Controls.Add(this.splitContainer3);
            this.tabPageCost.Location = new System.Drawing.Point(4, 22);
            this.tabPageCost.Name = "tabPageCost";
            this.tabPageCost.Size = new System.Drawing.Size(898, 540);
            this.tabPageCost.TabIndex = 4;
            this.tabPageCost.Text = "Maliyet";
            this.tabPageCost.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.linkLabelCreateReport5);
            this.splitContainer3.Panel1.Controls.Add(this.labelReportInfo5);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(898, 540);
            this.splitContainer3.SplitterDistance = 49;
            this.splitContainer3.TabIndex = 0;
            // 
            // linkLabelCreateReport5
            // 
            this.linkLabelCreateReport5.AutoSize = true;
            this.linkLabelCreateReport5.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport5.Location = new System.Drawing.Point(7, 9);
            this.linkLabelCreateReport5.Name = "linkLabelCreateReport5";
            this.linkLabelCreateReport5.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport5.TabIndex = 5;
            this.linkLabelCreateReport5.TabStop = true;
            this.linkLabelCreateReport5.Text = "Rapor Oluştur";
            this.linkLabelCreateReport5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateReport5_LinkClicked);
            // 
            // labelReportInfo5
            // 
            this.labelReportInfo5.AutoSize = true;
            this.labelReportInfo5.Location = new System.Drawing.Point(7, 31);
            this.labelReportInfo5.Name = "labelReportInfo5";
            this.labelReportInfo5.Size = new System.Drawing.Size(209, 13);
            this.labelReportInfo5.TabIndex = 4;
            this.labelReportInfo5.Text = "Lütfen bir zaman aralığı seçip tarih seçiniz..";
            this.labelReportInfo5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer5);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer4.Size = new System.Drawing.Size(898, 487);
            this.splitContainer4.SplitterDistance = 154;
            this.splitContainer4.TabIndex = 0;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.chartEnergy);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.radioButtonImportExport);
            this.splitContainer5.Panel2.Controls.Add(this.radioButtonExport);
            this.splitContainer5.Panel2.Controls.Add(this.radioButtonImport);
            this.splitContainer5.Size = new System.Drawing.Size(898, 154);
            this.splitContainer5.SplitterDistance = 120;
            this.splitContainer5.TabIndex = 0;
            // 
            // chartEnergy
            // 
            chartArea5.Name = "EnergyCostChartArea";
            this.chartEnergy.ChartAreas.Add(chartArea5);
            this.chartEnergy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartEnergy.Location = new System.Drawing.Point(0, 0);
            this.chartEnergy.Name = "chartEnergy";
            series13.ChartArea = "EnergyCostChartArea";
            series13.Name = "EnergyCostSeries";
            this.chartEnergy.Series.Add(series13);
            this.chartEnergy.Size = new System.Drawing.Size(898, 120);
            this.chartEnergy.TabIndex = 1;
            // 
            // radioButtonImportExport
            // 
            this.radioButtonImportExport.AutoSize = true;
            this.radioButtonImportExport.Enabled = false;
            this.radioButtonImportExport.Location = new System.Drawing.Point(220, 8);
            this.radioButtonImportExport.Name = "radioButtonImportExport";
            this.radioButtonImportExport.Size = new System.Drawing.Size(96, 17);
            this.radioButtonImportExport.TabIndex = 2;
            this.radioButtonImportExport.TabStop = true;
            this.radioButtonImportExport.Text = "Çekilen/Verilen";
            this.radioButtonImportExport.UseVisualStyleBackColor = true;
            this.radioButtonImportExport.CheckedChanged += new System.EventHandler(this.radioButtonImportExport_CheckedChanged);
            // 
            // radioButtonExport
            // 
            this.radioButtonExport.AutoSize = true;
            this.radioButtonExport.Enabled = false;
            this.radioButtonExport.Location = new System.Drawing.Point(115, 8);
            this.radioButtonExport.Name = "radioButtonExport";
            this.radioButtonExport.Size = new System.Drawing.Size(55, 17);
            this.radioButtonExport.TabIndex = 1;
            this.radioButtonExport.TabStop = true;
            this.radioButtonExport.Text = "Verilen";
            this.radioButtonExport.UseVisualStyleBackColor = true;
            this.radioButtonExport.CheckedChanged += new System.EventHandler(this.radioButtonExport_CheckedChanged);
            // 
            // radioButtonImport
            // 
            this.radioButtonImport.AutoSize = true;
            this.radioButtonImport.Enabled = false;
            this.radioButtonImport.Location = new System.Drawing.Point(10, 8);
            this.radioButtonImport.Name = "radioButtonImport";
            this.radioButtonImport.Size = new System.Drawing.Size(54, 17);
            this.radioButtonImport.TabIndex = 0;
            this.radioButtonImport.TabStop = true;
            this.radioButtonImport.Text = "Çekilen";
            this.radioButtonImport.UseVisualStyleBackColor = true;
            this.radioButtonImport.CheckedChanged += new System.EventHandler(this.radioButtonImport_CheckedChanged);
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.splitContainer7);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.buttonSave);
            this.splitContainer6.Panel2.Controls.Add(this.buttonFaturaOlustur);
            this.splitContainer6.Size = new System.Drawing.Size(898, 329);
            this.splitContainer6.SplitterDistance = 291;
            this.splitContainer6.TabIndex = 0;
            // 
            // splitContainer7
            // 
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer7.Location = new System.Drawing.Point(0, 0);
            this.splitContainer7.Name = "splitContainer7";
            this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.dataGridViewCost1);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.dataGridViewCost2);
            this.splitContainer7.Size = new System.Drawing.Size(898, 291);
            this.splitContainer7.SplitterDistance = 167;
            this.splitContainer7.TabIndex = 1;
            // 
            // dataGridViewCost1
            // 
            this.dataGridViewCost1.AllowUserToAddRows = false;
            this.dataGridViewCost1.AllowUserToDeleteRows = false;
            this.dataGridViewCost1.AllowUserToOrderColumns = true;
            this.dataGridViewCost1.AllowUserToResizeColumns = false;
            this.dataGridViewCost1.AllowUserToResizeRows = false;
            this.dataGridViewCost1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCost1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCost1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDateTime,
            this.ColumnEnergy,
            this.ColumnCost,
            this.ColumnInductive,
            this.ColumnCapacitive,
            this.StartIndex,
            this.EndIndex});
            this.dataGridViewCost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCost1.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCost1.Name = "dataGridViewCost1";
            this.dataGridViewCost1.RowHeadersVisible = false;
            this.dataGridViewCost1.Size = new System.Drawing.Size(898, 167);
            this.dataGridViewCost1.TabIndex = 0;
            // 
            // dataGridViewCost2
            // 
            this.dataGridViewCost2.AllowUserToAddRows = false;
            this.dataGridViewCost2.AllowUserToDeleteRows = false;
            this.dataGridViewCost2.AllowUserToResizeRows = false;
            this.dataGridViewCost2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCost2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCost2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.TotalStartIndex,
            this.TotalEndIndex});
            this.dataGridViewCost2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCost2.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCost2.Name = "dataGridViewCost2";
            this.dataGridViewCost2.RowHeadersVisible = false;
            this.dataGridViewCost2.Size = new System.Drawing.Size(898, 120);
            this.dataGridViewCost2.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSave.Location = new System.Drawing.Point(823, 0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 34);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Kaydet";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonFaturaOlustur
            // 
            this.buttonFaturaOlustur.Location = new System.Drawing.Point(8, 7);
            this.buttonFaturaOlustur.Name = "buttonFaturaOlustur";
            this.buttonFaturaOlustur.Size = new System.Drawing.Size(92, 23);
            this.buttonFaturaOlustur.TabIndex = 3;
            this.buttonFaturaOlustur.Text = "Fatura Oluştur";
            this.buttonFaturaOlustur.UseVisualStyleBackColor = true;
            this.buttonFaturaOlustur.Click += new System.EventHandler(this.buttonFaturaOlustur_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(8, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(145, 31);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "ISTATISTIK";
            // 
            // splitContainerLayer1
            // 
            this.splitContainerLayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer1.IsSplitterFixed = true;
            this.splitContainerLayer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer1.Name = "splitContainerLayer1";
            this.splitContainerLayer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer1.Panel1
            // 
            this.splitContainerLayer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainerLayer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelTitle);
            // 
            // splitContainerLayer1.Panel2
            // 
            this.splitContainerLayer1.Panel2.Controls.Add(this.tabControlStatistics);
            this.splitContainerLayer1.Size = new System.Drawing.Size(906, 620);
            this.splitContainerLayer1.SplitterDistance = 53;
            this.splitContainerLayer1.SplitterWidth = 1;
            this.splitContainerLayer1.TabIndex = 1;
            // 
            // ColumnDateTime
            // 
            this.ColumnDateTime.HeaderText = "Tarih";
            this.ColumnDateTime.Name = "ColumnDateTime";
            // 
            // ColumnEnergy
            // 
            this.ColumnEnergy.HeaderText = "Tüketilen Enerji";
            this.ColumnEnergy.Name = "ColumnEnergy";
            // 
            // ColumnCost
            // 
            this.ColumnCost.HeaderText = "Maliyet";
            this.ColumnCost.Name = "ColumnCost";
            // 
            // ColumnInductive
            // 
            this.ColumnInductive.HeaderText = "Endüktif Oran";
            this.ColumnInductive.Name = "ColumnInductive";
            // 
            // ColumnCapacitive
            // 
            this.ColumnCapacitive.HeaderText = "Kapasitif Oran";
            this.ColumnCapacitive.Name = "ColumnCapacitive";
            // 
            // StartIndex
            // 
            this.StartIndex.HeaderText = "Start Index";
            this.StartIndex.Name = "StartIndex";
            // 
            // EndIndex
            // 
            this.EndIndex.HeaderText = "End Index";
            this.EndIndex.Name = "EndIndex";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Tarih";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Tüketilen Enerji";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Maliyet";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Endüktif Oran";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Kapasitif Oran";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // TotalStartIndex
            // 
            this.TotalStartIndex.HeaderText = "Start Index";
            this.TotalStartIndex.Name = "TotalStartIndex";
            // 
            // TotalEndIndex
            // 
            this.TotalEndIndex.HeaderText = "End Index";
            this.TotalEndIndex.Name = "TotalEndIndex";
            // 
            // FormStatisticsEA_2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 620);
            this.Controls.Add(this.splitContainerLayer1);
            this.Name = "FormStatisticsEA_2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormStatisticsEA_2";
            this.Resize += new System.EventHandler(this.FormStatisticsEA_2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompensation)).EndInit();
            this.splitContainerTabPage4Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage4Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage4Layer3.ResumeLayout(false);
            this.splitContainerTab4Layer4.Panel1.ResumeLayout(false);
            this.splitContainerTab4Layer4.Panel1.PerformLayout();
            this.splitContainerTab4Layer4.Panel2.ResumeLayout(false);
            this.splitContainerTab4Layer4.ResumeLayout(false);
            this.currentGroupBox.ResumeLayout(false);
            this.currentGroupBox.PerformLayout();
            this.voltageGroupBox.ResumeLayout(false);
            this.voltageGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartHarmonics)).EndInit();
            this.splitContainerTab4Layer5.Panel1.ResumeLayout(false);
            this.splitContainerTab4Layer5.Panel2.ResumeLayout(false);
            this.splitContainerTab4Layer5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPageHarmonics.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage4Layer2.ResumeLayout(false);
            this.splitContainerTab4Layer6.Panel1.ResumeLayout(false);
            this.splitContainerTab4Layer6.Panel1.PerformLayout();
            this.splitContainerTab4Layer6.Panel2.ResumeLayout(false);
            this.splitContainerTab4Layer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.splitContainerLayer4.Panel1.ResumeLayout(false);
            this.splitContainerLayer4.Panel2.ResumeLayout(false);
            this.splitContainerLayer4.ResumeLayout(false);
            this.splitContainerLayer6.Panel1.ResumeLayout(false);
            this.splitContainerLayer6.Panel1.PerformLayout();
            this.splitContainerLayer6.Panel2.ResumeLayout(false);
            this.splitContainerLayer6.Panel2.PerformLayout();
            this.splitContainerLayer6.ResumeLayout(false);
            this.tabPageMeasurements.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer2.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.PerformLayout();
            this.splitContainerLayer5.Panel2.ResumeLayout(false);
            this.splitContainerLayer5.ResumeLayout(false);
            this.panelDayIterator.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer3.Panel2.PerformLayout();
            this.splitContainerTabPage2Layer3.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.Panel1.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.Panel2.ResumeLayout(false);
            this.splitContainerTabPage2Layer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartVoltages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCurrents)).EndInit();
            this.tabPageCompensation.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.ResumeLayout(false);
            this.splitContainerLayer2.Panel2.ResumeLayout(false);
            this.splitContainerLayer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelCounterSelection.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainerLayer3.Panel1.ResumeLayout(false);
            this.splitContainerLayer3.Panel2.ResumeLayout(false);
            this.splitContainerLayer3.ResumeLayout(false);
            this.tabControlStatistics.ResumeLayout(false);
            this.tabPageCost.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartEnergy)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel2.ResumeLayout(false);
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCost1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCost2)).EndInit();
            this.splitContainerLayer1.Panel1.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.PerformLayout();
            this.splitContainerLayer1.Panel2.ResumeLayout(false);
            this.splitContainerLayer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewCompensation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImportActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImportInductive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImportCapacitive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExportActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExportInductive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExportCapacitive;
        private System.Windows.Forms.SplitContainer splitContainerTabPage4Layer3;
        private System.Windows.Forms.SplitContainer splitContainerTab4Layer4;
        private System.Windows.Forms.Label label147;
        private System.Windows.Forms.Label label148;
        private System.Windows.Forms.Label label149;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.Label label144;
        private System.Windows.Forms.Label label145;
        private System.Windows.Forms.Label label146;
        private System.Windows.Forms.Label label139;
        private System.Windows.Forms.Label label140;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.Label label137;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.Label label136;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.GroupBox currentGroupBox;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.TextBox ThdcP3;
        private System.Windows.Forms.Label label132;
        private System.Windows.Forms.TextBox hdc27P3;
        private System.Windows.Forms.TextBox hdc31P3;
        private System.Windows.Forms.TextBox hdc29P3;
        private System.Windows.Forms.TextBox hdc25P3;
        private System.Windows.Forms.TextBox hdc23P3;
        private System.Windows.Forms.TextBox hdc21P3;
        private System.Windows.Forms.TextBox hdc15P3;
        private System.Windows.Forms.TextBox hdc19P3;
        private System.Windows.Forms.TextBox hdc17P3;
        private System.Windows.Forms.TextBox hdc13P3;
        private System.Windows.Forms.TextBox hdc11P3;
        private System.Windows.Forms.TextBox hdc09P3;
        private System.Windows.Forms.TextBox hdc01P3;
        private System.Windows.Forms.TextBox hdc07P3;
        private System.Windows.Forms.TextBox hdc05P3;
        private System.Windows.Forms.TextBox hdc03P3;
        private System.Windows.Forms.TextBox ThdcP2;
        private System.Windows.Forms.TextBox hdc27P2;
        private System.Windows.Forms.TextBox hdc31P2;
        private System.Windows.Forms.TextBox hdc29P2;
        private System.Windows.Forms.TextBox hdc25P2;
        private System.Windows.Forms.TextBox hdc23P2;
        private System.Windows.Forms.TextBox hdc21P2;
        private System.Windows.Forms.TextBox hdc15P2;
        private System.Windows.Forms.TextBox hdc19P2;
        private System.Windows.Forms.TextBox hdc17P2;
        private System.Windows.Forms.TextBox hdc13P2;
        private System.Windows.Forms.TextBox hdc11P2;
        private System.Windows.Forms.TextBox hdc09P2;
        private System.Windows.Forms.TextBox hdc01P2;
        private System.Windows.Forms.TextBox hdc07P2;
        private System.Windows.Forms.TextBox hdc05P2;
        private System.Windows.Forms.TextBox hdc03P2;
        private System.Windows.Forms.TextBox ThdcP1;
        private System.Windows.Forms.TextBox hdc27P1;
        private System.Windows.Forms.TextBox hdc31P1;
        private System.Windows.Forms.TextBox hdc29P1;
        private System.Windows.Forms.TextBox hdc25P1;
        private System.Windows.Forms.TextBox hdc23P1;
        private System.Windows.Forms.TextBox hdc21P1;
        private System.Windows.Forms.TextBox hdc15P1;
        private System.Windows.Forms.TextBox hdc19P1;
        private System.Windows.Forms.TextBox hdc17P1;
        private System.Windows.Forms.TextBox hdc13P1;
        private System.Windows.Forms.TextBox hdc11P1;
        private System.Windows.Forms.TextBox hdc09P1;
        private System.Windows.Forms.TextBox hdc01P1;
        private System.Windows.Forms.TextBox hdc07P1;
        private System.Windows.Forms.TextBox hdc05P1;
        private System.Windows.Forms.TextBox hdc03P1;
        private System.Windows.Forms.GroupBox voltageGroupBox;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.TextBox hdv31P3;
        private System.Windows.Forms.Label label128;
        private System.Windows.Forms.Label label127;
        private System.Windows.Forms.TextBox hdv25P3;
        private System.Windows.Forms.TextBox hdv29P3;
        private System.Windows.Forms.TextBox hdv27P3;
        private System.Windows.Forms.TextBox hdv23P3;
        private System.Windows.Forms.TextBox hdv21P3;
        private System.Windows.Forms.TextBox hdv19P3;
        private System.Windows.Forms.TextBox hdv13P3;
        private System.Windows.Forms.TextBox hdv17P3;
        private System.Windows.Forms.TextBox hdv15P3;
        private System.Windows.Forms.TextBox hdv11P3;
        private System.Windows.Forms.TextBox hdv09P3;
        private System.Windows.Forms.TextBox hdv07P3;
        private System.Windows.Forms.TextBox hdv01P3;
        private System.Windows.Forms.TextBox hdv05P3;
        private System.Windows.Forms.TextBox hdv03P3;
        private System.Windows.Forms.TextBox ThdvP3;
        private System.Windows.Forms.TextBox hdv31P2;
        private System.Windows.Forms.TextBox hdv25P2;
        private System.Windows.Forms.TextBox hdv29P2;
        private System.Windows.Forms.TextBox hdv27P2;
        private System.Windows.Forms.TextBox hdv23P2;
        private System.Windows.Forms.TextBox hdv21P2;
        private System.Windows.Forms.TextBox hdv19P2;
        private System.Windows.Forms.TextBox hdv13P2;
        private System.Windows.Forms.TextBox hdv17P2;
        private System.Windows.Forms.TextBox hdv15P2;
        private System.Windows.Forms.TextBox hdv11P2;
        private System.Windows.Forms.TextBox hdv09P2;
        private System.Windows.Forms.TextBox hdv07P2;
        private System.Windows.Forms.TextBox hdv01P2;
        private System.Windows.Forms.TextBox hdv05P2;
        private System.Windows.Forms.TextBox hdv03P2;
        private System.Windows.Forms.TextBox ThdvP2;
        private System.Windows.Forms.TextBox hdv31P1;
        private System.Windows.Forms.TextBox hdv25P1;
        private System.Windows.Forms.TextBox hdv29P1;
        private System.Windows.Forms.TextBox hdv27P1;
        private System.Windows.Forms.TextBox hdv23P1;
        private System.Windows.Forms.TextBox hdv21P1;
        private System.Windows.Forms.TextBox hdv19P1;
        private System.Windows.Forms.TextBox hdv13P1;
        private System.Windows.Forms.TextBox hdv17P1;
        private System.Windows.Forms.TextBox hdv15P1;
        private System.Windows.Forms.TextBox hdv11P1;
        private System.Windows.Forms.TextBox hdv09P1;
        private System.Windows.Forms.TextBox hdv07P1;
        private System.Windows.Forms.TextBox hdv01P1;
        private System.Windows.Forms.TextBox hdv05P1;
        private System.Windows.Forms.TextBox hdv03P1;
        private System.Windows.Forms.TextBox ThdvP1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHarmonics;
        private System.Windows.Forms.SplitContainer splitContainerTab4Layer5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButtonHarmonicRate;
        private System.Windows.Forms.RadioButton radioButtonHarmonicAmp;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButtonHarmonicAmper;
        private System.Windows.Forms.RadioButton radioButtonHarmonicVoltage;
        private System.Windows.Forms.TabPage tabPageHarmonics;
        private System.Windows.Forms.SplitContainer splitContainerTabPage4Layer2;
        private System.Windows.Forms.SplitContainer splitContainerTab4Layer6;
        private System.Windows.Forms.Label labelReportInfo4;
        private System.Windows.Forms.LinkLabel linkLabelCreateReport4;
        private System.Windows.Forms.Button buttonHBack;
        private System.Windows.Forms.Button buttonHNext;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.SplitContainer splitContainerLayer4;
        private System.Windows.Forms.SplitContainer splitContainerLayer6;
        private System.Windows.Forms.RadioButton radioButtonImportExportActive;
        private System.Windows.Forms.RadioButton radioButtonExportActiveInductiveCapacitive;
        private System.Windows.Forms.RadioButton radioButtonImportActiveInductiveCapacitive;
        private System.Windows.Forms.RadioButton radioButtonImportInductiveCapacitiveRate;
        private System.Windows.Forms.RadioButton radioButtonExportInductiveCapacitiveRate;
        private System.Windows.Forms.RadioButton radioButton3D;
        private System.Windows.Forms.RadioButton radioButton2D;
        private System.Windows.Forms.TabPage tabPageMeasurements;
        private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer2;
        private System.Windows.Forms.SplitContainer splitContainerLayer5;
        private System.Windows.Forms.Label labelReportInfo2;
        private System.Windows.Forms.LinkLabel linkLabelCreateReport2;
        private System.Windows.Forms.Panel panelDayIterator;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer3;
        private System.Windows.Forms.SplitContainer splitContainerTabPage2Layer4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartVoltages;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCurrents;
        private System.Windows.Forms.LinkLabel linkLabelDocumentReport;
        private System.Windows.Forms.RadioButton radioButtonVoltageCurrent;
        private System.Windows.Forms.RadioButton radioButtonActivePowerReactivePower;
        private System.Windows.Forms.TabPage tabPageCompensation;
        private System.Windows.Forms.SplitContainer splitContainerLayer2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel linkLabelCreateReport1;
        private System.Windows.Forms.Label labelReportInfo1;
        private System.Windows.Forms.Panel panelCounterSelection;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.CheckBox checkBoxRelative;
        private System.Windows.Forms.RadioButton radioButtonConsumed;
        private System.Windows.Forms.RadioButton radioButtonComputerMeter;
        private System.Windows.Forms.RadioButton radioButtonDeviceMeter;
        private System.Windows.Forms.Button buttonEnergyBack;
        private System.Windows.Forms.Button buttonEnergyNext;
        private System.Windows.Forms.SplitContainer splitContainerLayer3;
        private System.Windows.Forms.TabControl tabControlStatistics;
        private System.Windows.Forms.TabPage tabPageCost;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.LinkLabel linkLabelCreateReport5;
        private System.Windows.Forms.Label labelReportInfo5;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartEnergy;
        private System.Windows.Forms.RadioButton radioButtonImportExport;
        private System.Windows.Forms.RadioButton radioButtonExport;
        private System.Windows.Forms.RadioButton radioButtonImport;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.DataGridView dataGridViewCost1;
        private System.Windows.Forms.DataGridView dataGridViewCost2;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonFaturaOlustur;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.SplitContainer splitContainerLayer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInductive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCapacitive;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalStartIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalEndIndex;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend1;
        private System.Windows.Forms.DataVisualization.Charting.Series series0;
        private System.Windows.Forms.DataVisualization.Charting.Series series1;
        private System.Windows.Forms.DataVisualization.Charting.Series series2;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend2;
        private System.Windows.Forms.DataVisualization.Charting.Series series3;
        private System.Windows.Forms.DataVisualization.Charting.Series series4;
        private System.Windows.Forms.DataVisualization.Charting.Series series5;
        private System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3;
        private System.Windows.Forms.DataVisualization.Charting.Legend legend3;
        private System.Windows.Forms.DataVisualization.Charting.Series series6;
        private System.Windows.Forms.DataVisualization.Charting.Series series7;
        private System.Windows.Forms.DataVisualization.Charting.Series series8;
    }
}
