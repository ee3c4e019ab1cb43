/*
 * Lets the user pick which phase and global alarms of one EA device are on and set their nine
 * thresholds, then stores the choice as a new alarm-definition record. The constructor finds the
 * device's database file for the current year. It shows default thresholds, then overwrites them
 * with the latest stored record when one exists. Check boxes are kept in two ordered arrays whose
 * indices are the bit positions of the phase and global masks. FillFields decodes those masks into
 * boxes and buttonApply_Click encodes the boxes back. Every box change re-derives which threshold
 * fields are editable, and the form closes on Apply only when the write succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormAlarmDefinitionEA : Form
    {
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private CheckBox checkBoxTotalOverCompensation;
        private CheckBox checkBoxTotalUnderCompensation;
        private CheckBox checkBoxVoltageConnectionError;
        /// <summary>
        /// Phase alarm boxes in bit order: ten entries, so the phase mask uses bits 0 to 9 (at most
        /// 1023) and fits in a short.
        /// </summary>
        private CheckBox[] cbPhaseList;
        /// <summary>
        /// Global alarm boxes in bit order: three entries, bits 0 to 2 of the global mask.
        /// </summary>
        private CheckBox[] cbGlobalList;
        private Button buttonCancel;
        private Button buttonApply;
        private Label labelAlarms;
        private GroupBox groupBoxSettings;
        private MaskedTextBox maskedTextBoxOverHDC;
        private MaskedTextBox maskedTextBoxOverTHDC;
        private MaskedTextBox maskedTextBoxOverHDV;
        private MaskedTextBox maskedTextBoxOverTHDV;
        private MaskedTextBox maskedTextBoxUnderCompensation;
        private MaskedTextBox maskedTextBoxOverCompensation;
        private MaskedTextBox maskedTextBoxOverCurrent;
        private MaskedTextBox maskedTextBoxUnderVoltage;
        private MaskedTextBox maskedTextBoxOverVoltage;
        private Label labelOverHDC;
        private Label labelOverTHDC;
        private Label labelOverHDV;
        private Label labelOverTHDV;
        private Label labelUnderCompensation;
        private Label labelOverCompensation;
        private Label labelOverCurrent;
        private Label labelUnderVoltage;
        private Label labelOverVoltage;
        private Button buttonOpenAllAlarms;
        private Button buttonCloseAllAlarms;
        private GroupBox groupBoxGlobalAlarms;
        private Button buttonOpenGlobalAlarms;
        private Button buttonCloseGlobalAlarms;
        private GroupBox groupBoxPhaseAlarms;
        private Button buttonOpenPhaseAlarms;
        private Button buttonClosePhaseAlarms;
        private CheckBox checkBoxOverVoltage;
        private CheckBox checkBoxOverTHDC;
        private CheckBox checkBoxUnderVoltage;
        private CheckBox checkBoxOverHDC;
        private CheckBox checkBoxOverCurrent;
        private CheckBox checkBoxOverHDV;
        private CheckBox checkBoxOverCompensation;
        private CheckBox checkBoxUnderCompensation;
        private CheckBox checkBoxMissingPhase;
        private CheckBox checkBoxOverTHDV;

        /// <summary>
        /// Device whose definition is read and written; also passed to the logger when a save
        /// throws.
        /// </summary>
        private int _deviceId;
        /// <summary>
        /// Null when the device has no database file for the current year; FillFields then keeps
        /// the defaults and Apply reports an error without writing.
        /// </summary>
        private DatabaseDeviceEA dbDevice;

        /// <summary>
        /// Opens the alarm definition of the EA device d on the database file of the current year,
        /// showing its latest definition, or the default thresholds when there is none.
        /// </summary>
        public FormAlarmDefinitionEA(int d)
        {
            // Runs before the arrays are built, which works because it sets no Checked value, so
            // checkBoxAlarm_CheckedChanged, which reads the arrays, is not raised yet.
            InitializeComponent();
            // Bit i of the phase/global masks is box i (AlarmFinder order); checkBoxAlarm_CheckedChanged
            // relies on the missing-phase box at index 5.
            cbPhaseList = new CheckBox[] { checkBoxOverVoltage, checkBoxUnderVoltage, checkBoxOverCurrent, checkBoxOverCompensation,
                                           checkBoxUnderCompensation, checkBoxMissingPhase, checkBoxOverTHDV, checkBoxOverHDV,
                                           checkBoxOverTHDC, checkBoxOverHDC };
            cbGlobalList = new CheckBox[] { checkBoxTotalOverCompensation, checkBoxTotalUnderCompensation, checkBoxVoltageConnectionError };
            // Text without the mask's literals, so buttonApply_Click can parse the digits as int.
            foreach (MaskedTextBox mtb in new MaskedTextBox[] { maskedTextBoxOverVoltage, maskedTextBoxUnderVoltage, maskedTextBoxOverCurrent,
                maskedTextBoxOverCompensation, maskedTextBoxUnderCompensation, maskedTextBoxOverTHDV, maskedTextBoxOverHDV, maskedTextBoxOverTHDC, maskedTextBoxOverHDC })
            {
                mtb.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            }
            // Replaces the designer captions with texts from the language table.
            SetText();
            _deviceId = d;
            // Keyed by device and calendar year, so a form opened in a new year only looks at that
            // year's file.
            RecordDeviceDatabaseFile r = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId, DateTime.Now.Year);
            if (r != null)
            {
                dbDevice = new DatabaseDeviceEA(r);
            }
            // Defaults first, then the stored record: FillFields returns early when there is no
            // database or no record, leaving these defaults. In that case all boxes stay unchecked
            // and every threshold field keeps its designer state of disabled.
            FillFieldsByDefaults();
            FillFields();
        }

        /// <summary>
        /// Disposes the component container when called with true, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool d)
        {
            if (d
                && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(d);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every alarm box to
        /// checkBoxAlarm_CheckedChanged. Every threshold field starts disabled; SetText later
        /// overwrites the texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelAlarms = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.maskedTextBoxOverHDC = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverTHDC = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverHDV = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverTHDV = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxUnderCompensation = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverCompensation = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverCurrent = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxUnderVoltage = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxOverVoltage = new System.Windows.Forms.MaskedTextBox();
            this.labelOverHDC = new System.Windows.Forms.Label();
            this.labelOverTHDC = new System.Windows.Forms.Label();
            this.labelOverHDV = new System.Windows.Forms.Label();
            this.labelOverTHDV = new System.Windows.Forms.Label();
            this.labelUnderCompensation = new System.Windows.Forms.Label();
            this.labelOverCompensation = new System.Windows.Forms.Label();
            this.labelOverCurrent = new System.Windows.Forms.Label();
            this.labelUnderVoltage = new System.Windows.Forms.Label();
            this.labelOverVoltage = new System.Windows.Forms.Label();
            this.buttonOpenAllAlarms = new System.Windows.Forms.Button();
            this.buttonCloseAllAlarms = new System.Windows.Forms.Button();
            this.groupBoxGlobalAlarms = new System.Windows.Forms.GroupBox();
            this.buttonOpenGlobalAlarms = new System.Windows.Forms.Button();
            this.buttonCloseGlobalAlarms = new System.Windows.Forms.Button();
            this.checkBoxTotalOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxTotalUnderCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxVoltageConnectionError = new System.Windows.Forms.CheckBox();
            this.groupBoxPhaseAlarms = new System.Windows.Forms.GroupBox();
            this.buttonOpenPhaseAlarms = new System.Windows.Forms.Button();
            this.buttonClosePhaseAlarms = new System.Windows.Forms.Button();
            this.checkBoxOverVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxOverHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCurrent = new System.Windows.Forms.CheckBox();
            this.checkBoxOverHDV = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingPhase = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDV = new System.Windows.Forms.CheckBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxGlobalAlarms.SuspendLayout();
            this.groupBoxPhaseAlarms.SuspendLayout();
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
            this.splitContainer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainer1.Panel1.Controls.Add(this.labelAlarms);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer1.Panel2.Controls.Add(this.buttonApply);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxSettings);
            this.splitContainer1.Panel2.Controls.Add(this.buttonOpenAllAlarms);
            this.splitContainer1.Panel2.Controls.Add(this.buttonCloseAllAlarms);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxGlobalAlarms);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxPhaseAlarms);
            this.splitContainer1.Size = new System.Drawing.Size(681, 489);
            this.splitContainer1.SplitterDistance = 66;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // labelAlarms
            // 
            this.labelAlarms.AutoSize = true;
            this.labelAlarms.BackColor = System.Drawing.Color.Transparent;
            this.labelAlarms.Font = new System.Drawing.Font("Arial", 22.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelAlarms.ForeColor = System.Drawing.Color.White;
            this.labelAlarms.Location = new System.Drawing.Point(4, 6);
            this.labelAlarms.Name = "labelAlarms";
            this.labelAlarms.Size = new System.Drawing.Size(125, 36);
            this.labelAlarms.TabIndex = 0;
            this.labelAlarms.Text = "NORVAVAN EA";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(584, 389);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 40;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(503, 389);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 39;
            this.buttonApply.Text = "Aceptar";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverHDC);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverTHDC);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverHDV);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverTHDV);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxUnderCompensation);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverCompensation);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverCurrent);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxUnderVoltage);
            this.groupBoxSettings.Controls.Add(this.maskedTextBoxOverVoltage);
            this.groupBoxSettings.Controls.Add(this.labelOverHDC);
            this.groupBoxSettings.Controls.Add(this.labelOverTHDC);
            this.groupBoxSettings.Controls.Add(this.labelOverHDV);
            this.groupBoxSettings.Controls.Add(this.labelOverTHDV);
            this.groupBoxSettings.Controls.Add(this.labelUnderCompensation);
            this.groupBoxSettings.Controls.Add(this.labelOverCompensation);
            this.groupBoxSettings.Controls.Add(this.labelOverCurrent);
            this.groupBoxSettings.Controls.Add(this.labelUnderVoltage);
            this.groupBoxSettings.Controls.Add(this.labelOverVoltage);
            this.groupBoxSettings.Location = new System.Drawing.Point(435, 48);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(224, 329);
            this.groupBoxSettings.TabIndex = 38;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Parámetros";
            // 
            // maskedTextBoxOverHDC
            // 
            this.maskedTextBoxOverHDC.Enabled = false;
            this.maskedTextBoxOverHDC.Location = new System.Drawing.Point(114, 229);
            this.maskedTextBoxOverHDC.Mask = "##.###";
            this.maskedTextBoxOverHDC.Name = "maskedTextBoxOverHDC";
            this.maskedTextBoxOverHDC.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverHDC.TabIndex = 26;
            this.maskedTextBoxOverHDC.Text = "00000";
            this.maskedTextBoxOverHDC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverTHDC
            // 
            this.maskedTextBoxOverTHDC.Enabled = false;
            this.maskedTextBoxOverTHDC.Location = new System.Drawing.Point(114, 203);
            this.maskedTextBoxOverTHDC.Mask = "##.###";
            this.maskedTextBoxOverTHDC.Name = "maskedTextBoxOverTHDC";
            this.maskedTextBoxOverTHDC.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverTHDC.TabIndex = 25;
            this.maskedTextBoxOverTHDC.Text = "00000";
            this.maskedTextBoxOverTHDC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverHDV
            // 
            this.maskedTextBoxOverHDV.Enabled = false;
            this.maskedTextBoxOverHDV.Location = new System.Drawing.Point(114, 177);
            this.maskedTextBoxOverHDV.Mask = "##.###";
            this.maskedTextBoxOverHDV.Name = "maskedTextBoxOverHDV";
            this.maskedTextBoxOverHDV.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverHDV.TabIndex = 24;
            this.maskedTextBoxOverHDV.Text = "00000";
            this.maskedTextBoxOverHDV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverTHDV
            // 
            this.maskedTextBoxOverTHDV.Enabled = false;
            this.maskedTextBoxOverTHDV.Location = new System.Drawing.Point(114, 150);
            this.maskedTextBoxOverTHDV.Mask = "##.###";
            this.maskedTextBoxOverTHDV.Name = "maskedTextBoxOverTHDV";
            this.maskedTextBoxOverTHDV.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverTHDV.TabIndex = 23;
            this.maskedTextBoxOverTHDV.Text = "00000";
            this.maskedTextBoxOverTHDV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxUnderCompensation
            // 
            this.maskedTextBoxUnderCompensation.Enabled = false;
            this.maskedTextBoxUnderCompensation.Location = new System.Drawing.Point(114, 123);
            this.maskedTextBoxUnderCompensation.Mask = "##.###";
            this.maskedTextBoxUnderCompensation.Name = "maskedTextBoxUnderCompensation";
            this.maskedTextBoxUnderCompensation.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxUnderCompensation.TabIndex = 22;
            this.maskedTextBoxUnderCompensation.Text = "00000";
            this.maskedTextBoxUnderCompensation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverCompensation
            // 
            this.maskedTextBoxOverCompensation.Enabled = false;
            this.maskedTextBoxOverCompensation.Location = new System.Drawing.Point(114, 96);
            this.maskedTextBoxOverCompensation.Mask = "##.###";
            this.maskedTextBoxOverCompensation.Name = "maskedTextBoxOverCompensation";
            this.maskedTextBoxOverCompensation.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverCompensation.TabIndex = 21;
            this.maskedTextBoxOverCompensation.Text = "00000";
            this.maskedTextBoxOverCompensation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverCurrent
            // 
            this.maskedTextBoxOverCurrent.Enabled = false;
            this.maskedTextBoxOverCurrent.Location = new System.Drawing.Point(114, 71);
            this.maskedTextBoxOverCurrent.Mask = "#.###,# A";
            this.maskedTextBoxOverCurrent.Name = "maskedTextBoxOverCurrent";
            this.maskedTextBoxOverCurrent.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverCurrent.TabIndex = 20;
            this.maskedTextBoxOverCurrent.Text = "00000";
            this.maskedTextBoxOverCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxUnderVoltage
            // 
            this.maskedTextBoxUnderVoltage.Enabled = false;
            this.maskedTextBoxUnderVoltage.Location = new System.Drawing.Point(114, 46);
            this.maskedTextBoxUnderVoltage.Mask = "###.### V";
            this.maskedTextBoxUnderVoltage.Name = "maskedTextBoxUnderVoltage";
            this.maskedTextBoxUnderVoltage.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxUnderVoltage.TabIndex = 19;
            this.maskedTextBoxUnderVoltage.Text = "00000";
            this.maskedTextBoxUnderVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // maskedTextBoxOverVoltage
            // 
            this.maskedTextBoxOverVoltage.Enabled = false;
            this.maskedTextBoxOverVoltage.Location = new System.Drawing.Point(114, 19);
            this.maskedTextBoxOverVoltage.Mask = "###.### V";
            this.maskedTextBoxOverVoltage.Name = "maskedTextBoxOverVoltage";
            this.maskedTextBoxOverVoltage.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxOverVoltage.TabIndex = 18;
            this.maskedTextBoxOverVoltage.Text = "00000";
            this.maskedTextBoxOverVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelOverHDC
            // 
            this.labelOverHDC.AutoSize = true;
            this.labelOverHDC.Location = new System.Drawing.Point(6, 234);
            this.labelOverHDC.Name = "labelOverHDC";
            this.labelOverHDC.Size = new System.Drawing.Size(52, 13);
            this.labelOverHDC.TabIndex = 8;
            this.labelOverHDC.Text = "Over HDC";
            // 
            // labelOverTHDC
            // 
            this.labelOverTHDC.AutoSize = true;
            this.labelOverTHDC.Location = new System.Drawing.Point(6, 208);
            this.labelOverTHDC.Name = "labelOverTHDC";
            this.labelOverTHDC.Size = new System.Drawing.Size(59, 13);
            this.labelOverTHDC.TabIndex = 7;
            this.labelOverTHDC.Text = "Over THDC";
            // 
            // labelOverHDV
            // 
            this.labelOverHDV.AutoSize = true;
            this.labelOverHDV.Location = new System.Drawing.Point(6, 182);
            this.labelOverHDV.Name = "labelOverHDV";
            this.labelOverHDV.Size = new System.Drawing.Size(52, 13);
            this.labelOverHDV.TabIndex = 6;
            this.labelOverHDV.Text = "Over HDV";
            // 
            // labelOverTHDV
            // 
            this.labelOverTHDV.AutoSize = true;
            this.labelOverTHDV.Location = new System.Drawing.Point(6, 156);
            this.labelOverTHDV.Name = "labelOverTHDV";
            this.labelOverTHDV.Size = new System.Drawing.Size(59, 13);
            this.labelOverTHDV.TabIndex = 5;
            this.labelOverTHDV.Text = "Over THDV";
            // 
            // labelUnderCompensation
            // 
            this.labelUnderCompensation.AutoSize = true;
            this.labelUnderCompensation.Location = new System.Drawing.Point(6, 130);
            this.labelUnderCompensation.Name = "labelUnderCompensation";
            this.labelUnderCompensation.Size = new System.Drawing.Size(113, 13);
            this.labelUnderCompensation.TabIndex = 4;
            this.labelUnderCompensation.Text = "Under Compensación";
            // 
            // labelOverCompensation
            // 
            this.labelOverCompensation.AutoSize = true;
            this.labelOverCompensation.Location = new System.Drawing.Point(6, 104);
            this.labelOverCompensation.Name = "labelOverCompensation";
            this.labelOverCompensation.Size = new System.Drawing.Size(101, 13);
            this.labelOverCompensation.TabIndex = 3;
            this.labelOverCompensation.Text = "Over Compensación";
            // 
            // labelOverCurrent
            // 
            this.labelOverCurrent.AutoSize = true;
            this.labelOverCurrent.Location = new System.Drawing.Point(6, 78);
            this.labelOverCurrent.Name = "labelOverCurrent";
            this.labelOverCurrent.Size = new System.Drawing.Size(52, 13);
            this.labelOverCurrent.TabIndex = 2;
            this.labelOverCurrent.Text = "Over Amp";
            // 
            // labelUnderVoltage
            // 
            this.labelUnderVoltage.AutoSize = true;
            this.labelUnderVoltage.Location = new System.Drawing.Point(6, 52);
            this.labelUnderVoltage.Name = "labelUnderVoltage";
            this.labelUnderVoltage.Size = new System.Drawing.Size(72, 13);
            this.labelUnderVoltage.TabIndex = 1;
            this.labelUnderVoltage.Text = "Under Voltaje";
            // 
            // labelOverVoltage
            // 
            this.labelOverVoltage.AutoSize = true;
            this.labelOverVoltage.Location = new System.Drawing.Point(6, 26);
            this.labelOverVoltage.Name = "labelOverVoltage";
            this.labelOverVoltage.Size = new System.Drawing.Size(60, 13);
            this.labelOverVoltage.TabIndex = 0;
            this.labelOverVoltage.Text = "Over Voltaje";
            // 
            // buttonOpenAllAlarms
            // 
            this.buttonOpenAllAlarms.Location = new System.Drawing.Point(12, 19);
            this.buttonOpenAllAlarms.Name = "buttonOpenAllAlarms";
            this.buttonOpenAllAlarms.Size = new System.Drawing.Size(199, 23);
            this.buttonOpenAllAlarms.TabIndex = 37;
            this.buttonOpenAllAlarms.Text = "Habilitar todas las alarmas";
            this.buttonOpenAllAlarms.UseVisualStyleBackColor = true;
            this.buttonOpenAllAlarms.Click += new System.EventHandler(this.buttonOpenAllAlarms_Click);
            // 
            // buttonCloseAllAlarms
            // 
            this.buttonCloseAllAlarms.Location = new System.Drawing.Point(217, 19);
            this.buttonCloseAllAlarms.Name = "buttonCloseAllAlarms";
            this.buttonCloseAllAlarms.Size = new System.Drawing.Size(199, 23);
            this.buttonCloseAllAlarms.TabIndex = 36;
            this.buttonCloseAllAlarms.Text = "Deshabilitar todas las alarmas";
            this.buttonCloseAllAlarms.UseVisualStyleBackColor = true;
            this.buttonCloseAllAlarms.Click += new System.EventHandler(this.buttonCloseAllAlarms_Click);
            // 
            // groupBoxGlobalAlarms
            // 
            this.groupBoxGlobalAlarms.Controls.Add(this.buttonOpenGlobalAlarms);
            this.groupBoxGlobalAlarms.Controls.Add(this.buttonCloseGlobalAlarms);
            this.groupBoxGlobalAlarms.Controls.Add(this.checkBoxTotalOverCompensation);
            this.groupBoxGlobalAlarms.Controls.Add(this.checkBoxTotalUnderCompensation);
            this.groupBoxGlobalAlarms.Controls.Add(this.checkBoxVoltageConnectionError);
            this.groupBoxGlobalAlarms.Location = new System.Drawing.Point(217, 48);
            this.groupBoxGlobalAlarms.Name = "groupBoxGlobalAlarms";
            this.groupBoxGlobalAlarms.Size = new System.Drawing.Size(199, 329);
            this.groupBoxGlobalAlarms.TabIndex = 35;
            this.groupBoxGlobalAlarms.TabStop = false;
            this.groupBoxGlobalAlarms.Text = "Alarmas Globales";
            // 
            // buttonOpenGlobalAlarms
            // 
            this.buttonOpenGlobalAlarms.Location = new System.Drawing.Point(21, 272);
            this.buttonOpenGlobalAlarms.Name = "buttonOpenGlobalAlarms";
            this.buttonOpenGlobalAlarms.Size = new System.Drawing.Size(158, 23);
            this.buttonOpenGlobalAlarms.TabIndex = 38;
            this.buttonOpenGlobalAlarms.Text = "Habilitar alarmas globales";
            this.buttonOpenGlobalAlarms.UseVisualStyleBackColor = true;
            this.buttonOpenGlobalAlarms.Click += new System.EventHandler(this.buttonOpenGeneralAlarms_Click);
            // 
            // buttonCloseGlobalAlarms
            // 
            this.buttonCloseGlobalAlarms.Location = new System.Drawing.Point(21, 301);
            this.buttonCloseGlobalAlarms.Name = "buttonCloseGlobalAlarms";
            this.buttonCloseGlobalAlarms.Size = new System.Drawing.Size(158, 23);
            this.buttonCloseGlobalAlarms.TabIndex = 37;
            this.buttonCloseGlobalAlarms.Text = "Deshabilitar alarmas globales";
            this.buttonCloseGlobalAlarms.UseVisualStyleBackColor = true;
            this.buttonCloseGlobalAlarms.Click += new System.EventHandler(this.buttonCloseGeneralAlarms_Click);
            // 
            // checkBoxTotalOverCompensation
            // 
            this.checkBoxTotalOverCompensation.AutoSize = true;
            this.checkBoxTotalOverCompensation.Location = new System.Drawing.Point(6, 19);
            this.checkBoxTotalOverCompensation.Name = "checkBoxTotalOverCompensation";
            this.checkBoxTotalOverCompensation.Size = new System.Drawing.Size(161, 17);
            this.checkBoxTotalOverCompensation.TabIndex = 34;
            this.checkBoxTotalOverCompensation.Text = "Total Over Compensación";
            this.checkBoxTotalOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxTotalUnderCompensation
            // 
            this.checkBoxTotalUnderCompensation.AutoSize = true;
            this.checkBoxTotalUnderCompensation.Location = new System.Drawing.Point(6, 42);
            this.checkBoxTotalUnderCompensation.Name = "checkBoxTotalUnderCompensation";
            this.checkBoxTotalUnderCompensation.Size = new System.Drawing.Size(173, 17);
            this.checkBoxTotalUnderCompensation.TabIndex = 28;
            this.checkBoxTotalUnderCompensation.Text = "Total Under Compensación";
            this.checkBoxTotalUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxVoltageConnectionError
            // 
            this.checkBoxVoltageConnectionError.AutoSize = true;
            this.checkBoxVoltageConnectionError.Location = new System.Drawing.Point(6, 65);
            this.checkBoxVoltageConnectionError.Name = "checkBoxVoltageConnectionError";
            this.checkBoxVoltageConnectionError.Size = new System.Drawing.Size(126, 17);
            this.checkBoxVoltageConnectionError.TabIndex = 30;
            this.checkBoxVoltageConnectionError.Text = "Error en Conexión V";
            this.checkBoxVoltageConnectionError.UseVisualStyleBackColor = true;
            this.checkBoxVoltageConnectionError.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // groupBoxPhaseAlarms
            // 
            this.groupBoxPhaseAlarms.Controls.Add(this.buttonOpenPhaseAlarms);
            this.groupBoxPhaseAlarms.Controls.Add(this.buttonClosePhaseAlarms);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverVoltage);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverTHDC);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxUnderVoltage);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverHDC);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverCurrent);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverHDV);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverCompensation);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxUnderCompensation);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxMissingPhase);
            this.groupBoxPhaseAlarms.Controls.Add(this.checkBoxOverTHDV);
            this.groupBoxPhaseAlarms.Location = new System.Drawing.Point(12, 48);
            this.groupBoxPhaseAlarms.Name = "groupBoxPhaseAlarms";
            this.groupBoxPhaseAlarms.Size = new System.Drawing.Size(199, 329);
            this.groupBoxPhaseAlarms.TabIndex = 34;
            this.groupBoxPhaseAlarms.TabStop = false;
            this.groupBoxPhaseAlarms.Text = "Alarmas Fase";
            // 
            // buttonOpenPhaseAlarms
            // 
            this.buttonOpenPhaseAlarms.Location = new System.Drawing.Point(21, 272);
            this.buttonOpenPhaseAlarms.Name = "buttonOpenPhaseAlarms";
            this.buttonOpenPhaseAlarms.Size = new System.Drawing.Size(158, 23);
            this.buttonOpenPhaseAlarms.TabIndex = 29;
            this.buttonOpenPhaseAlarms.Text = "Habilitar alarmas de fase";
            this.buttonOpenPhaseAlarms.UseVisualStyleBackColor = true;
            this.buttonOpenPhaseAlarms.Click += new System.EventHandler(this.buttonOpenPhaseAlarms_Click);
            // 
            // buttonClosePhaseAlarms
            // 
            this.buttonClosePhaseAlarms.Location = new System.Drawing.Point(21, 301);
            this.buttonClosePhaseAlarms.Name = "buttonClosePhaseAlarms";
            this.buttonClosePhaseAlarms.Size = new System.Drawing.Size(158, 23);
            this.buttonClosePhaseAlarms.TabIndex = 28;
            this.buttonClosePhaseAlarms.Text = "Deshabilitar alarmas de fase";
            this.buttonClosePhaseAlarms.UseVisualStyleBackColor = true;
            this.buttonClosePhaseAlarms.Click += new System.EventHandler(this.buttonClosePhaseAlarms_Click);
            // 
            // checkBoxOverVoltage
            // 
            this.checkBoxOverVoltage.AutoSize = true;
            this.checkBoxOverVoltage.Location = new System.Drawing.Point(6, 19);
            this.checkBoxOverVoltage.Name = "checkBoxOverVoltage";
            this.checkBoxOverVoltage.Size = new System.Drawing.Size(79, 17);
            this.checkBoxOverVoltage.TabIndex = 12;
            this.checkBoxOverVoltage.Text = "Over Voltaje";
            this.checkBoxOverVoltage.UseVisualStyleBackColor = true;
            this.checkBoxOverVoltage.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDC
            // 
            this.checkBoxOverTHDC.AutoSize = true;
            this.checkBoxOverTHDC.Location = new System.Drawing.Point(6, 203);
            this.checkBoxOverTHDC.Name = "checkBoxOverTHDC";
            this.checkBoxOverTHDC.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDC.TabIndex = 25;
            this.checkBoxOverTHDC.Text = "Over THDC";
            this.checkBoxOverTHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDC.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxUnderVoltage
            // 
            this.checkBoxUnderVoltage.AutoSize = true;
            this.checkBoxUnderVoltage.Location = new System.Drawing.Point(6, 42);
            this.checkBoxUnderVoltage.Name = "checkBoxUnderVoltage";
            this.checkBoxUnderVoltage.Size = new System.Drawing.Size(91, 17);
            this.checkBoxUnderVoltage.TabIndex = 13;
            this.checkBoxUnderVoltage.Text = "Under Voltaje";
            this.checkBoxUnderVoltage.UseVisualStyleBackColor = true;
            this.checkBoxUnderVoltage.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverHDC
            // 
            this.checkBoxOverHDC.AutoSize = true;
            this.checkBoxOverHDC.Location = new System.Drawing.Point(6, 226);
            this.checkBoxOverHDC.Name = "checkBoxOverHDC";
            this.checkBoxOverHDC.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDC.TabIndex = 24;
            this.checkBoxOverHDC.Text = "Over HDC";
            this.checkBoxOverHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverHDC.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverCurrent
            // 
            this.checkBoxOverCurrent.AutoSize = true;
            this.checkBoxOverCurrent.Location = new System.Drawing.Point(6, 65);
            this.checkBoxOverCurrent.Name = "checkBoxOverCurrent";
            this.checkBoxOverCurrent.Size = new System.Drawing.Size(74, 17);
            this.checkBoxOverCurrent.TabIndex = 14;
            this.checkBoxOverCurrent.Text = "Over Amp";
            this.checkBoxOverCurrent.UseVisualStyleBackColor = true;
            this.checkBoxOverCurrent.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverHDV
            // 
            this.checkBoxOverHDV.AutoSize = true;
            this.checkBoxOverHDV.Location = new System.Drawing.Point(6, 180);
            this.checkBoxOverHDV.Name = "checkBoxOverHDV";
            this.checkBoxOverHDV.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDV.TabIndex = 23;
            this.checkBoxOverHDV.Text = "Over HDV";
            this.checkBoxOverHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverHDV.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverCompensation
            // 
            this.checkBoxOverCompensation.AutoSize = true;
            this.checkBoxOverCompensation.Location = new System.Drawing.Point(6, 88);
            this.checkBoxOverCompensation.Name = "checkBoxOverCompensation";
            this.checkBoxOverCompensation.Size = new System.Drawing.Size(123, 17);
            this.checkBoxOverCompensation.TabIndex = 15;
            this.checkBoxOverCompensation.Text = "Over Compensación";
            this.checkBoxOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxUnderCompensation
            // 
            this.checkBoxUnderCompensation.AutoSize = true;
            this.checkBoxUnderCompensation.Location = new System.Drawing.Point(6, 111);
            this.checkBoxUnderCompensation.Name = "checkBoxUnderCompensation";
            this.checkBoxUnderCompensation.Size = new System.Drawing.Size(135, 17);
            this.checkBoxUnderCompensation.TabIndex = 16;
            this.checkBoxUnderCompensation.Text = "Under Compensación";
            this.checkBoxUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxMissingPhase
            // 
            this.checkBoxMissingPhase.AutoSize = true;
            this.checkBoxMissingPhase.Location = new System.Drawing.Point(6, 134);
            this.checkBoxMissingPhase.Name = "checkBoxMissingPhase";
            this.checkBoxMissingPhase.Size = new System.Drawing.Size(88, 17);
            this.checkBoxMissingPhase.TabIndex = 17;
            this.checkBoxMissingPhase.Text = "Fase Ausente";
            this.checkBoxMissingPhase.UseVisualStyleBackColor = true;
            this.checkBoxMissingPhase.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDV
            // 
            this.checkBoxOverTHDV.AutoSize = true;
            this.checkBoxOverTHDV.Location = new System.Drawing.Point(6, 157);
            this.checkBoxOverTHDV.Name = "checkBoxOverTHDV";
            this.checkBoxOverTHDV.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDV.TabIndex = 18;
            this.checkBoxOverTHDV.Text = "Over THDV";
            this.checkBoxOverTHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDV.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged);
            // 
            // FormAlarmDefinitionEA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 489);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormAlarmDefinitionEA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONFIGURACIÓN DE ALARMAS";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.groupBoxGlobalAlarms.ResumeLayout(false);
            this.groupBoxGlobalAlarms.PerformLayout();
            this.groupBoxPhaseAlarms.ResumeLayout(false);
            this.groupBoxPhaseAlarms.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Checks every phase and global box; each change raises checkBoxAlarm_CheckedChanged,
        /// which enables the matching fields. Nothing is stored until Apply.
        /// </summary>
        private void buttonOpenAllAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                cbPhaseList[i].Checked = true;
            }

            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                cbGlobalList[i].Checked = true;
            }
        }

        /// <summary>
        /// Unchecks all boxes, which disables all nine fields through checkBoxAlarm_CheckedChanged.
        /// Their values remain and are still parsed and saved on Apply.
        /// </summary>
        private void buttonCloseAllAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                cbPhaseList[i].Checked = false;
            }

            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                cbGlobalList[i].Checked = false;
            }
        }

        /// <summary>
        /// Phase boxes only; global boxes keep their state.
        /// </summary>
        private void buttonOpenPhaseAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                cbPhaseList[i].Checked = true;
            }
        }

        /// <summary>
        /// The two compensation fields stay enabled if their total compensation boxes are still
        /// checked.
        /// </summary>
        private void buttonClosePhaseAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                cbPhaseList[i].Checked = false;
            }
        }

        /// <summary>
        /// Checking a total compensation box also enables the matching phase compensation field.
        /// </summary>
        private void buttonOpenGeneralAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                cbGlobalList[i].Checked = true;
            }
        }

        /// <summary>
        /// The compensation fields are disabled only where the matching phase boxes are unchecked
        /// as well.
        /// </summary>
        private void buttonCloseGeneralAlarms_Click(object d, EventArgs e)
        {
            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                cbGlobalList[i].Checked = false;
            }
        }

        /// <summary>
        /// Loads the latest stored definition: bit i of PhaseAlarms sets cbPhaseList[i], bit i of
        /// GlobalAlarms sets cbGlobalList[i], then the nine thresholds fill their fields. Example:
        /// PhaseAlarms 33 (1 + 32) checks over voltage (bit 0) and missing phase (bit 5) and clears
        /// the other eight.
        /// </summary>
        private void FillFields()
        {
            // Si la base de datos aun no ha sido creada
            if (dbDevice == null)
            {
                // Salimos de esta función sin cambios en la pantalla
                return;
            }

            // Obtenemos el último registro de definición de alarmas
            RecordAlarmDefinitionEA lastRecord = dbDevice.tableAlarmDefinition.GetLastRecord();

            // Si aun no se ha agregado un registro a base de datos
            if (lastRecord == null)
            {
                // Salimos de esta función sin cambios en la pantalla
                return;
            }

            // Checked raises CheckedChanged only when the value changes, and the handler
            // recomputes every field, so the enabled state ends up matching the loaded masks.
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                // (short)Math.Pow(2, i) is the single-bit mask 1 << i; i stays below 10, so the
                // cast cannot overflow.
                if ((lastRecord.PhaseAlarms & (short)Math.Pow(2, i)) != 0)
                {
                    cbPhaseList[i].Checked = true;
                }
                else
                {
                    cbPhaseList[i].Checked = false;
                }
            }

            // Only bits 0 to 2 are read; any higher bit of GlobalAlarms is ignored.
            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                if ((lastRecord.GlobalAlarms & (short)Math.Pow(2, i)) != 0)
                {
                    cbGlobalList[i].Checked = true;
                }
                else
                {
                    cbGlobalList[i].Checked = false;
                }
            }

            // Thresholds are written as plain integer text with no zero padding, unlike the
            // default strings.
            maskedTextBoxOverVoltage.Text = lastRecord.SetOverVoltage.ToString();
            maskedTextBoxUnderVoltage.Text = lastRecord.SetUnderVoltage.ToString();
            maskedTextBoxOverCurrent.Text = lastRecord.SetOverCurrent.ToString();
            // The over-compensation field shows the capacitive bound and the under-compensation
            // field the inductive bound; Apply reads these two fields into setOverCompensation and
            // setUnderCompensation.
            maskedTextBoxOverCompensation.Text = lastRecord.SetMaxCapacitiveBound.ToString();
            maskedTextBoxUnderCompensation.Text = lastRecord.SetMaxInductiveBound.ToString();
            maskedTextBoxOverTHDV.Text = lastRecord.SetOverTHDV.ToString();
            maskedTextBoxOverHDV.Text = lastRecord.SetOverHDV.ToString();
            maskedTextBoxOverTHDC.Text = lastRecord.SetOverTHDC.ToString();
            maskedTextBoxOverHDC.Text = lastRecord.SetOverHDC.ToString();
        }

        /// <summary>
        /// Starting thresholds used when no stored definition exists, given as digit strings for
        /// each field's mask. FillFields overwrites all nine when a record is found.
        /// </summary>
        private void FillFieldsByDefaults()
        {
            maskedTextBoxOverVoltage.Text = "000265";
            maskedTextBoxUnderVoltage.Text = "000180";
            maskedTextBoxOverCurrent.Text = "000640";
            maskedTextBoxOverCompensation.Text = "20";
            maskedTextBoxUnderCompensation.Text = "010";
            maskedTextBoxOverTHDV.Text = "010";
            maskedTextBoxOverHDV.Text = "010";
            maskedTextBoxOverTHDC.Text = "100";
            maskedTextBoxOverHDC.Text = "100";
        }

        /// <summary>
        /// Encodes the checked boxes into two bit masks, parses the nine fields and appends one
        /// record stamped with the current time. Earlier records stay; FillFields reads the last
        /// one next time. Example: over current (bit 2) and over THDV (bit 6) checked give
        /// phaseAlarms 4 + 64 = 68.
        /// </summary>
        private void buttonApply_Click(object d, EventArgs e)
        {
            short phaseAlarms = 0;

            // Determinamos la configuración de alarmas de fase seleccionada
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                if (cbPhaseList[i].Checked)
                {
                    phaseAlarms |= (short)Math.Pow(2, i);
                }
            }

            short globalAlarms = 0;

            // Determinamos la configuración de alarmas globales seleccionada
            for (int i = 0; i < cbGlobalList.Length; i++)
            {
                if (cbGlobalList[i].Checked)
                {
                    globalAlarms |= (short)Math.Pow(2, i);
                }
            }

           // Text holds only the entered digits because the constructor set
           // ExcludePromptAndLiterals, so the mask's point, comma and unit never reach int.Parse.
           // All nine are parsed even when disabled, so every record carries every threshold.
           // These parses run before the try block, whose catch covers only the database write.
           int setOverVoltage = int.Parse(maskedTextBoxOverVoltage.Text);
            int setUnderVoltage = int.Parse(maskedTextBoxUnderVoltage.Text);
            int setOverCurrent = int.Parse(maskedTextBoxOverCurrent.Text);
            int setOverCompensation = int.Parse(maskedTextBoxOverCompensation.Text);
            int setUnderCompensation = int.Parse(maskedTextBoxUnderCompensation.Text);
            int setOverTHDV = int.Parse(maskedTextBoxOverTHDV.Text);
            int setOverHDV = int.Parse(maskedTextBoxOverHDV.Text);
            int setOverTHDC = int.Parse(maskedTextBoxOverTHDC.Text);
            int setOverHDC = int.Parse(maskedTextBoxOverHDC.Text);

            // The timestamp is the local clock at the moment Apply is clicked.
            RecordAlarmDefinitionEA newRecord = new RecordAlarmDefinitionEA(DateTime.Now, phaseAlarms, globalAlarms, setOverVoltage,
                setUnderVoltage, setOverCurrent, setOverCompensation, setUnderCompensation, setOverTHDV, setOverHDV, setOverTHDC, setOverHDC);

            // Bandera usada para indicar si hubo errores o no en la operación
            bool flgSuccessful = true;

            // Failure covers two cases: no database for the current year, or AddRecord throwing,
            // which is also logged with the device id and exception message.
            try
            {
                // Si la conexión con base de datos fue exitosa
                if (dbDevice != null)
                {
                    // Agregamos a base de datos
                    dbDevice.tableAlarmDefinition.AddRecord(newRecord);
                }
                else
                {
                    // No hay conexión con BD
                    flgSuccessful = false;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_deviceId, "KDT-PageDeviceSettings", Logger.ERROR_UNEXPECTED_STR, ex.Message);
                flgSuccessful = false;
            }
            // Si se guardó el nuevo registro
            if (flgSuccessful)
            {
                // Notificamos que se guardó
                MessageBox.Show(Language.getInstance().GetString("kimsg_2102" /*"Configuración grabada con éxito."*/), Language.getInstance().GetString("kivconf_00439" /*"INFORMACIÓN"*/), MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Cerramos la pantalla
                this.Close();
            }
            else
            {
                // Notificamos que salio un error y no pudo ser guardado
                MessageBox.Show(Language.getInstance().GetString("kimsg_2103" /*"Hubo un error al guardar la configuración."*/), Language.getInstance().GetString("kivconf_00440" /*"ERROR"*/), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without writing; nothing changed on screen is stored.
        /// </summary>
        private void buttonCancel_Click(object d, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by every alarm box: ignores the sender and recomputes all nine fields from the
        /// current boxes. The voltage connection error box enables no field.
        /// </summary>
        private void checkBoxAlarm_CheckedChanged(object d, EventArgs e)
        {
            MaskedTextBox[] mtbList = {maskedTextBoxOverVoltage, 
                                                maskedTextBoxUnderVoltage,
                                                maskedTextBoxOverCurrent,
                                                maskedTextBoxOverCompensation, 
                                                maskedTextBoxUnderCompensation, 
                                                maskedTextBoxOverTHDV,
                                                maskedTextBoxOverHDV, 
                                                maskedTextBoxOverTHDC, 
                                                maskedTextBoxOverHDC };

            // h indexes mtbList, which has no entry for missing phase. Trace: i 0 to 4 use h 0 to
            // 4; at i 5 h stays 5, so that write is replaced at i 6 by over THDV; i 6 to 9 use h 5
            // to 8.
            int h = 0;
            for (int i = 0; i < cbPhaseList.Length; i++)
            {
                // The two compensation thresholds are shared with the global total boxes: the
                // field stays editable if either the phase box or its total counterpart is
                // checked.
                if (i == 3)
                {
                    mtbList[h].Enabled = cbPhaseList[i].Checked || checkBoxTotalOverCompensation.Checked;
                }
                else if (i == 4)
                {
                    mtbList[h].Enabled = cbPhaseList[i].Checked || checkBoxTotalUnderCompensation.Checked;
                }
                else
                {
                    mtbList[h].Enabled = cbPhaseList[i].Checked;
                }

                // La fase ausente no tiene parámetro propio
                if (i != 5)
                {
                    h++;
                }
            }

        }

        /// <summary>
        /// Replaces every caption with the text for the current language; the inline comments give
        /// the designer wording. Labels use the same keys as their matching check boxes, so each
        /// pair shows identical wording.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("kivconf_AlarmConfig" /*"CONFIGURACIÓN DE ALARMAS"*/);
            labelAlarms.Text = Language.getInstance().GetString("kihmi_Alarms" /*"NORVAVAN EA"*/);
            buttonOpenAllAlarms.Text = Language.getInstance().GetString("kitrclist_101.8" /*"Habilitar todas las alarmas"*/);
            buttonCloseAllAlarms.Text = Language.getInstance().GetString("kitrclist_101.7" /*"Deshabilitar todas las alarmas"*/);
            groupBoxPhaseAlarms.Text = Language.getInstance().GetString("kitrclist_03.2" /*"Alarmas Fase"*/);
            checkBoxOverVoltage.Text = Language.getInstance().GetString("kitrclist_06.3" /*"Over Voltaje"*/);
            checkBoxUnderVoltage.Text = Language.getInstance().GetString("kitrclist_06.4" /*"Under Voltaje"*/);
            checkBoxOverCurrent.Text = Language.getInstance().GetString("kitrclist_06.5" /*"Over Amp"*/);
            checkBoxOverCompensation.Text = Language.getInstance().GetString("kitrclist_06.6" /*"Over Compensación"*/);
            checkBoxUnderCompensation.Text = Language.getInstance().GetString("kitrclist_06.7" /*"Under Compensación"*/);
            checkBoxMissingPhase.Text = Language.getInstance().GetString("kitrclist_06.8" /*"Fase Ausente"*/);
            checkBoxOverTHDV.Text = Language.getInstance().GetString("kitrclist_06.9" /*"Over THDV"*/);
            checkBoxOverHDV.Text = Language.getInstance().GetString("kitrclist_06.10" /*"Over HDV"*/);
            checkBoxOverTHDC.Text = Language.getInstance().GetString("kitrclist_06.11" /*"Over THDC"*/);
            checkBoxOverHDC.Text = Language.getInstance().GetString("kitrclist_06.12" /*"Over HDC"*/);
            buttonOpenPhaseAlarms.Text = Language.getInstance().GetString("kitrclist_101.4" /*"Habilitar alarmas de fase"*/);
            buttonClosePhaseAlarms.Text = Language.getInstance().GetString("kitrclist_101.3" /*"Deshabilitar alarmas de fase"*/);
            groupBoxGlobalAlarms.Text = Language.getInstance().GetString("kitrclist_03.3" /*"Alarmas Globales"*/);
            checkBoxTotalOverCompensation.Text = Language.getInstance().GetString("kitrclist_06.13" /*"Total Over Compensación"*/);
            checkBoxTotalUnderCompensation.Text = Language.getInstance().GetString("kitrclist_06.14" /*"Total Under Compensación"*/);
            checkBoxVoltageConnectionError.Text = Language.getInstance().GetString("kitrclist_06.15" /*"Error en Conexión V"*/);
            buttonOpenGlobalAlarms.Text = Language.getInstance().GetString("kitrclist_101.6" /*"Habilitar alarmas globales"*/);
            buttonCloseGlobalAlarms.Text = Language.getInstance().GetString("kitrclist_101.5" /*"Deshabilitar alarmas globales"*/);
            groupBoxSettings.Text = Language.getInstance().GetString("kivconf_11.1" /*"Parámetros"*/);
            labelOverVoltage.Text = Language.getInstance().GetString("kitrclist_06.3" /*"Over Voltaje"*/);
            labelUnderVoltage.Text = Language.getInstance().GetString("kitrclist_06.4" /*"Under Voltaje"*/);
            labelOverCurrent.Text = Language.getInstance().GetString("kitrclist_06.5" /*"Over Amp"*/);
            labelOverCompensation.Text = Language.getInstance().GetString("kitrclist_06.6" /*"Over Compensación"*/);
            labelUnderCompensation.Text = Language.getInstance().GetString("kitrclist_06.7" /*"Under Compensación"*/);
            labelOverTHDV.Text = Language.getInstance().GetString("kitrclist_06.9" /*"Over THDV"*/);
            labelOverHDV.Text = Language.getInstance().GetString("kitrclist_06.10" /*"Over HDV"*/);
            labelOverTHDC.Text = Language.getInstance().GetString("kitrclist_06.11" /*"Over THDC"*/);
            labelOverHDC.Text = Language.getInstance().GetString("kitrclist_06.12" /*"Over HDC"*/);
            buttonApply.Text = Language.getInstance().GetString("kivconf_02" /*"Aceptar"*/);
            buttonCancel.Text = Language.getInstance().GetString("kivconf_04" /*"Cancelar"*/);
        }
    }
}
