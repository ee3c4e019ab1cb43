/*
 * Shows a dialog where the user defines an alert rule for one device and stores it in that
 * device's database file for the current year. The constructor fills the combo boxes and then
 * selects the first event type. That selection cascades through the event-type handler and the
 * unit handler, which set the picture, the visible threshold panel, the unit labels, the input
 * masks and the default phase and time choices. Leave handlers on the threshold boxes cap each
 * typed value by the selected unit. On Set Rules the inputs are checked and parsed, and a rule (or
 * one rule per phase) is added to the type I–II or type III–IV rule table, each paired with an
 * event-change record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Norvavan.Tracking.Properties;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Event oluşturulma penceresi.
    /// </summary>
    public class FormEventCreateEA:Form
    {

        /// <summary>
        /// Kaynakları serbest bırakır.
        /// </summary>
        /// <param name="disposing">Yönetilen kaynaklar da serbest bırakılsın mı?</param>
        protected override void Dispose(bool disposing)
        {

            // A container is released only on a managed dispose; a call with disposing false goes
            // straight to the base class.
            if (disposing && components!=null)
            {
                components.Dispose();
            }
            // The base Form dispose runs on both paths, so the window handle and child controls
            // are released either way.
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelEventDescription = new System.Windows.Forms.Label();
            this.groupBoxEvent = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.groupBoxRules = new System.Windows.Forms.GroupBox();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.labelEventType = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.panelEventType3_4 = new System.Windows.Forms.Panel();
            this.labelAUnit2 = new System.Windows.Forms.Label();
            this.labelAUnit1 = new System.Windows.Forms.Label();
            this.maskedTextBoxThreshold2 = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxThreshold1 = new System.Windows.Forms.MaskedTextBox();
            this.labelThreshold2 = new System.Windows.Forms.Label();
            this.labelThreshold1 = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.maskedTextBoxHesteresis = new System.Windows.Forms.MaskedTextBox();
            this.comboBoxEventTypes = new System.Windows.Forms.ComboBox();
            this.comboBoxPhases = new System.Windows.Forms.ComboBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelHysteresis = new System.Windows.Forms.Label();
            this.maskedTextBoxTime = new System.Windows.Forms.MaskedTextBox();
            this.panelEventType1_2 = new System.Windows.Forms.Panel();
            this.labelAUnit = new System.Windows.Forms.Label();
            this.maskedTextBoxThreshold = new System.Windows.Forms.MaskedTextBox();
            this.labelThreshold = new System.Windows.Forms.Label();
            this.labelPhase = new System.Windows.Forms.Label();
            this.labelATimeUnit = new System.Windows.Forms.Label();
            this.pictureBoxEvent = new System.Windows.Forms.PictureBox();
            this.labelDefineEventInfo0 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxEvent.SuspendLayout();
            this.groupBoxRules.SuspendLayout();
            this.panelEventType3_4.SuspendLayout();
            this.panelEventType1_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEvent)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainer1.Panel1.Controls.Add( this.labelEventDescription );
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.groupBoxEvent );
            this.splitContainer1.Panel2.Controls.Add( this.labelDefineEventInfo0 );
            this.splitContainer1.Size = new System.Drawing.Size( 541, 409 );
            this.splitContainer1.SplitterDistance = 55;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // labelEventDescription
            // 
            this.labelEventDescription.AutoSize = true;
            this.labelEventDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelEventDescription.Font = new System.Drawing.Font( "Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 162 ) ) );
            this.labelEventDescription.ForeColor = System.Drawing.Color.White;
            this.labelEventDescription.Location = new System.Drawing.Point( 12, 13 );
            this.labelEventDescription.Name = "labelEventDescription";
            this.labelEventDescription.Size = new System.Drawing.Size( 173, 31 );
            this.labelEventDescription.TabIndex = 0;
            this.labelEventDescription.Text = "Event Creation";
            // 
            // groupBoxEvent
            // 
            this.groupBoxEvent.Controls.Add( this.buttonCancel );
            this.groupBoxEvent.Controls.Add( this.buttonCreate );
            this.groupBoxEvent.Controls.Add( this.groupBoxRules );
            this.groupBoxEvent.Controls.Add( this.pictureBoxEvent );
            this.groupBoxEvent.Location = new System.Drawing.Point( 18, 41 );
            this.groupBoxEvent.Name = "groupBoxEvent";
            this.groupBoxEvent.Size = new System.Drawing.Size( 504, 297 );
            this.groupBoxEvent.TabIndex = 15;
            this.groupBoxEvent.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point( 411, 262 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point( 330, 262 );
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size( 75, 23 );
            this.buttonCreate.TabIndex = 15;
            this.buttonCreate.Text = "Set Rules";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler( this.buttonCreate_Click );
            // 
            // groupBoxRules
            // 
            this.groupBoxRules.Controls.Add( this.comboBoxTime );
            this.groupBoxRules.Controls.Add( this.labelEventType );
            this.groupBoxRules.Controls.Add( this.comboBoxUnits );
            this.groupBoxRules.Controls.Add( this.panelEventType3_4 );
            this.groupBoxRules.Controls.Add( this.labelUnit );
            this.groupBoxRules.Controls.Add( this.maskedTextBoxHesteresis );
            this.groupBoxRules.Controls.Add( this.comboBoxEventTypes );
            this.groupBoxRules.Controls.Add( this.comboBoxPhases );
            this.groupBoxRules.Controls.Add( this.labelTime );
            this.groupBoxRules.Controls.Add( this.labelHysteresis );
            this.groupBoxRules.Controls.Add( this.maskedTextBoxTime );
            this.groupBoxRules.Controls.Add( this.panelEventType1_2 );
            this.groupBoxRules.Controls.Add( this.labelPhase );
            this.groupBoxRules.Controls.Add( this.labelATimeUnit );
            this.groupBoxRules.Location = new System.Drawing.Point( 187, 19 );
            this.groupBoxRules.Name = "groupBoxRules";
            this.groupBoxRules.Size = new System.Drawing.Size( 299, 228 );
            this.groupBoxRules.TabIndex = 14;
            this.groupBoxRules.TabStop = false;
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTime.FormattingEnabled = true;
            this.comboBoxTime.Location = new System.Drawing.Point( 100, 157 );
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.Size = new System.Drawing.Size( 64, 21 );
            this.comboBoxTime.TabIndex = 21;
            // 
            // labelEventType
            // 
            this.labelEventType.AutoSize = true;
            this.labelEventType.Location = new System.Drawing.Point( 15, 27 );
            this.labelEventType.Name = "labelEventType";
            this.labelEventType.Size = new System.Drawing.Size( 48, 13 );
            this.labelEventType.TabIndex = 9;
            this.labelEventType.Text = "Alert";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Location = new System.Drawing.Point( 100, 51 );
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size( 159, 21 );
            this.comboBoxUnits.TabIndex = 2;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler( this.comboBoxUnits_SelectedIndexChanged );
            // 
            // panelEventType3_4
            // 
            this.panelEventType3_4.Controls.Add( this.labelAUnit2 );
            this.panelEventType3_4.Controls.Add( this.labelAUnit1 );
            this.panelEventType3_4.Controls.Add( this.maskedTextBoxThreshold2 );
            this.panelEventType3_4.Controls.Add( this.maskedTextBoxThreshold1 );
            this.panelEventType3_4.Controls.Add( this.labelThreshold2 );
            this.panelEventType3_4.Controls.Add( this.labelThreshold1 );
            this.panelEventType3_4.Location = new System.Drawing.Point( 7, 101 );
            this.panelEventType3_4.Name = "panelEventType3_4";
            this.panelEventType3_4.Size = new System.Drawing.Size( 273, 53 );
            this.panelEventType3_4.TabIndex = 12;
            // 
            // labelAUnit2
            // 
            this.labelAUnit2.AutoSize = true;
            this.labelAUnit2.Location = new System.Drawing.Point( 234, 35 );
            this.labelAUnit2.Name = "labelAUnit2";
            this.labelAUnit2.Size = new System.Drawing.Size( 16, 13 );
            this.labelAUnit2.TabIndex = 19;
            this.labelAUnit2.Text = "kW";
            // 
            // labelAUnit1
            // 
            this.labelAUnit1.AutoSize = true;
            this.labelAUnit1.Location = new System.Drawing.Point( 234, 6 );
            this.labelAUnit1.Name = "labelAUnit1";
            this.labelAUnit1.Size = new System.Drawing.Size( 16, 13 );
            this.labelAUnit1.TabIndex = 18;
            this.labelAUnit1.Text = "kW";
            // 
            // maskedTextBoxThreshold2
            // 
            this.maskedTextBoxThreshold2.Location = new System.Drawing.Point( 93, 31 );
            this.maskedTextBoxThreshold2.Mask = "99999999";
            this.maskedTextBoxThreshold2.Name = "maskedTextBoxThreshold2";
            this.maskedTextBoxThreshold2.Size = new System.Drawing.Size( 137, 20 );
            this.maskedTextBoxThreshold2.TabIndex = 6;
            this.maskedTextBoxThreshold2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxThreshold2.Leave += new System.EventHandler( this.maskedTextBoxThreshold2_Leave );
            // 
            // maskedTextBoxThreshold1
            // 
            this.maskedTextBoxThreshold1.Location = new System.Drawing.Point( 93, 4 );
            this.maskedTextBoxThreshold1.Mask = "99999999";
            this.maskedTextBoxThreshold1.Name = "maskedTextBoxThreshold1";
            this.maskedTextBoxThreshold1.Size = new System.Drawing.Size( 137, 20 );
            this.maskedTextBoxThreshold1.TabIndex = 5;
            this.maskedTextBoxThreshold1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxThreshold1.Leave += new System.EventHandler( this.maskedTextBoxThreshold1_Leave );
            // 
            // labelThreshold2
            // 
            this.labelThreshold2.AutoSize = true;
            this.labelThreshold2.Location = new System.Drawing.Point( 8, 38 );
            this.labelThreshold2.Name = "labelThreshold2";
            this.labelThreshold2.Size = new System.Drawing.Size( 87, 13 );
            this.labelThreshold2.TabIndex = 14;
            this.labelThreshold2.Text = "Threshold Value 2";
            // 
            // labelThreshold1
            // 
            this.labelThreshold1.AutoSize = true;
            this.labelThreshold1.Location = new System.Drawing.Point( 8, 11 );
            this.labelThreshold1.Name = "labelThreshold1";
            this.labelThreshold1.Size = new System.Drawing.Size( 87, 13 );
            this.labelThreshold1.TabIndex = 13;
            this.labelThreshold1.Text = "Threshold Value 1";
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point( 15, 59 );
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size( 29, 13 );
            this.labelUnit.TabIndex = 10;
            this.labelUnit.Text = "Unit";
            // 
            // maskedTextBoxHesteresis
            // 
            this.maskedTextBoxHesteresis.Location = new System.Drawing.Point( 100, 193 );
            this.maskedTextBoxHesteresis.Mask = "999";
            this.maskedTextBoxHesteresis.Name = "maskedTextBoxHesteresis";
            this.maskedTextBoxHesteresis.Size = new System.Drawing.Size( 137, 20 );
            this.maskedTextBoxHesteresis.TabIndex = 8;
            this.maskedTextBoxHesteresis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBoxEventTypes
            // 
            this.comboBoxEventTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEventTypes.FormattingEnabled = true;
            this.comboBoxEventTypes.Location = new System.Drawing.Point( 100, 24 );
            this.comboBoxEventTypes.Name = "comboBoxEventTypes";
            this.comboBoxEventTypes.Size = new System.Drawing.Size( 159, 21 );
            this.comboBoxEventTypes.TabIndex = 1;
            this.comboBoxEventTypes.SelectedIndexChanged += new System.EventHandler( this.comboBoxEventTypes_SelectedIndexChanged );
            // 
            // comboBoxPhases
            // 
            this.comboBoxPhases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhases.FormattingEnabled = true;
            this.comboBoxPhases.Location = new System.Drawing.Point( 100, 78 );
            this.comboBoxPhases.Name = "comboBoxPhases";
            this.comboBoxPhases.Size = new System.Drawing.Size( 159, 21 );
            this.comboBoxPhases.TabIndex = 3;
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point( 15, 166 );
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size( 47, 13 );
            this.labelTime.TabIndex = 15;
            this.labelTime.Text = "Time";
            // 
            // labelHysteresis
            // 
            this.labelHysteresis.AutoSize = true;
            this.labelHysteresis.Location = new System.Drawing.Point( 15, 193 );
            this.labelHysteresis.Name = "labelHysteresis";
            this.labelHysteresis.Size = new System.Drawing.Size( 75, 13 );
            this.labelHysteresis.TabIndex = 16;
            this.labelHysteresis.Text = "Hysteresis";
            // 
            // maskedTextBoxTime
            // 
            this.maskedTextBoxTime.Location = new System.Drawing.Point( 170, 159 );
            this.maskedTextBoxTime.Mask = "99999";
            this.maskedTextBoxTime.Name = "maskedTextBoxTime";
            this.maskedTextBoxTime.Size = new System.Drawing.Size( 67, 20 );
            this.maskedTextBoxTime.TabIndex = 7;
            this.maskedTextBoxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelEventType1_2
            // 
            this.panelEventType1_2.Controls.Add( this.labelAUnit );
            this.panelEventType1_2.Controls.Add( this.maskedTextBoxThreshold );
            this.panelEventType1_2.Controls.Add( this.labelThreshold );
            this.panelEventType1_2.Location = new System.Drawing.Point( 7, 101 );
            this.panelEventType1_2.Name = "panelEventType1_2";
            this.panelEventType1_2.Size = new System.Drawing.Size( 273, 53 );
            this.panelEventType1_2.TabIndex = 3;
            // 
            // labelAUnit
            // 
            this.labelAUnit.AutoSize = true;
            this.labelAUnit.Location = new System.Drawing.Point( 236, 30 );
            this.labelAUnit.Name = "labelAUnit";
            this.labelAUnit.Size = new System.Drawing.Size( 16, 13 );
            this.labelAUnit.TabIndex = 4;
            this.labelAUnit.Text = "kW";
            // 
            // maskedTextBoxThreshold
            // 
            this.maskedTextBoxThreshold.Location = new System.Drawing.Point( 93, 30 );
            this.maskedTextBoxThreshold.Mask = "9999999";
            this.maskedTextBoxThreshold.Name = "maskedTextBoxThreshold";
            this.maskedTextBoxThreshold.Size = new System.Drawing.Size( 137, 20 );
            this.maskedTextBoxThreshold.TabIndex = 3;
            this.maskedTextBoxThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxThreshold.Leave += new System.EventHandler( this.maskedTextBoxThreshold_Leave );
            // 
            // labelThreshold
            // 
            this.labelThreshold.AutoSize = true;
            this.labelThreshold.Location = new System.Drawing.Point( 8, 37 );
            this.labelThreshold.Name = "labelThreshold";
            this.labelThreshold.Size = new System.Drawing.Size( 81, 13 );
            this.labelThreshold.TabIndex = 2;
            this.labelThreshold.Text = "Threshold Value";
            // 
            // labelPhase
            // 
            this.labelPhase.AutoSize = true;
            this.labelPhase.Location = new System.Drawing.Point( 15, 86 );
            this.labelPhase.Name = "labelPhase";
            this.labelPhase.Size = new System.Drawing.Size( 24, 13 );
            this.labelPhase.TabIndex = 11;
            this.labelPhase.Text = "Phase";
            // 
            // labelATimeUnit
            // 
            this.labelATimeUnit.AutoSize = true;
            this.labelATimeUnit.Location = new System.Drawing.Point( 241, 162 );
            this.labelATimeUnit.Name = "labelATimeUnit";
            this.labelATimeUnit.Size = new System.Drawing.Size( 19, 13 );
            this.labelATimeUnit.TabIndex = 20;
            this.labelATimeUnit.Text = "sec";
            // 
            // pictureBoxEvent
            // 
            this.pictureBoxEvent.Image = global::Norvavan.Tracking.Properties.Resources.EventType4;
            this.pictureBoxEvent.Location = new System.Drawing.Point( 24, 74 );
            this.pictureBoxEvent.Name = "pictureBoxEvent";
            this.pictureBoxEvent.Size = new System.Drawing.Size( 131, 134 );
            this.pictureBoxEvent.TabIndex = 0;
            this.pictureBoxEvent.TabStop = false;
            // 
            // labelDefineEventInfo0
            // 
            this.labelDefineEventInfo0.AutoSize = true;
            this.labelDefineEventInfo0.Location = new System.Drawing.Point( 13, 15 );
            this.labelDefineEventInfo0.Name = "labelDefineEventInfo0";
            this.labelDefineEventInfo0.Size = new System.Drawing.Size( 245, 13 );
            this.labelDefineEventInfo0.TabIndex = 13;
            this.labelDefineEventInfo0.Text = "Event is processed after the rule is applied properly and activated.";
            // 
            // FormEventCreateEA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 541, 409 );
            this.Controls.Add( this.splitContainer1 );
            this.MaximizeBox = false;
            this.Name = "FormEventCreateEA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormEventCreateEA";
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout( false );
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout( false );
            this.groupBoxEvent.ResumeLayout( false );
            this.groupBoxRules.ResumeLayout( false );
            this.groupBoxRules.PerformLayout();
            this.panelEventType3_4.ResumeLayout( false );
            this.panelEventType3_4.PerformLayout();
            this.panelEventType1_2.ResumeLayout( false );
            this.panelEventType1_2.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBoxEvent ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        /// <summary>
        /// Bileşenleri tutar
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// SplitContainer
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// PictureBox
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxEvent;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelEventDescription;
        /// <summary>
        /// Event türleri listesi
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxEventTypes;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelEventType;
        /// <summary>
        /// Panel
        /// </summary>
        private System.Windows.Forms.Panel panelEventType1_2;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelUnit;
        /// <summary>
        /// Birimler comboBox
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUnits;
        /// <summary>
        /// Eşeik değeri textbox
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxThreshold;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelThreshold;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelATimeUnit;
        /// <summary>
        /// Masked Textbox
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxTime;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelTime;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelAUnit;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelHysteresis;
        /// <summary>
        /// Masked Textbox
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxHesteresis;
        /// <summary>
        /// Phase comboBox
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPhases;
        /// <summary>
        /// Phase
        /// </summary>
        private System.Windows.Forms.Label labelPhase;
        /// <summary>
        /// Panel
        /// </summary>
        private System.Windows.Forms.Panel panelEventType3_4;
        /// <summary>
        /// Masked textbox
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxThreshold2;
        /// <summary>
        /// Masked textbox
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxThreshold1;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelThreshold2;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelThreshold1;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelDefineEventInfo0;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelAUnit2;
        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label labelAUnit1;
        /// <summary>
        /// GroupBox
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxRules;
        /// <summary>
        /// GroupBox
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxEvent;
        /// <summary>
        /// BUTTON
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Button
        /// </summary>
        private System.Windows.Forms.Button buttonCreate;
        /// <summary>
        /// Time comboBox
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTime;

        /// <summary>
        /// Cihazın ID'si
        /// </summary>
        private int _deviceId;
        /// <summary>
        /// DatabaseDeviceEA instance'ı
        /// </summary>
        private DatabaseDeviceEA dbDevice;
        
 

        /// <summary>
        /// FormEventCreateEA class'ının yapılandırıcı method'u.
        /// Parametreler:
        //  d: Cihazın ID'si.
        /// (Norvavan.Tracking.FormEventCreateEA.ctor)
        /// </summary>
        public FormEventCreateEA( int d)
        {
            
            // The order matters. Controls must exist before SetText writes their captions, and
            // Init must fill the combo boxes before any SelectedIndex is set, since setting an
            // index on an empty ComboBox throws ArgumentOutOfRangeException.
            InitializeComponent();
            SetText();
            Init();
            comboBoxEventTypes.SelectedIndex = 0;	
            _deviceId = d;
            // Looks up the device's database file for the current calendar year. Without such a
            // record dbDevice stays null, and every later Set Rules attempt ends in the error
            // message instead of storing anything.
            RecordDeviceDatabaseFile recordDeviceDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord( _deviceId, DateTime.Now.Year );
            if ( recordDeviceDatabaseFile != null )
            {
                // The rule table and the change table used by Set Rules are both reached through
                // this object.
                dbDevice = new DatabaseDeviceEA( recordDeviceDatabaseFile );
            }
            // The window title is replaced by the device description only when a device database
            // was opened; otherwise the designer title remains.
            if ( dbDevice != null )
            {
                RecordDeviceDetail1 recordDeviceDetail1 = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(d);
                if ( recordDeviceDetail1!= null )
                {
                    this.Text = recordDeviceDetail1.Description;
                }
            }
        }

        /// <summary>
        /// Component items'larını initializes edilir.
        /// (Norvavan.Tracking.FormEventCreateEA.Init)
        /// </summary>
        private void Init()
        {
            // Four event types are built from one localized word plus a Roman numeral. Their
            // positions 0–3 are the type codes the handlers switch on and Set Rules stores as the
            // alert byte, so their order must stay fixed.
            comboBoxEventTypes.Items.AddRange( new object[] {
            Language.getInstance().GetString("54189")+" I",
            Language.getInstance().GetString("54189")+" II",
            Language.getInstance().GetString("54189")+" III",
            Language.getInstance().GetString("54189")+" IV"} );
            // Eight unit entries. The index, not the text, drives masks, limits and phase
            // handling, and is stored as the units byte. Indexes 5, 6 and 7 hide the phase choice
            // and force phase code 4 when saving.
            comboBoxUnits.Items.AddRange( new object[] {
            Language.getInstance().GetString("25454")+" [W]",
            Language.getInstance().GetString("25478")+" [VA]",
            Language.getInstance().GetString("44660")+" [VAR]",
            Language.getInstance().GetString("44706")+" [PF]",
            Language.getInstance().GetString("88568")+" [I]",
            Language.getInstance().GetString("88618")+" [VAR]",
            Language.getInstance().GetString("88660")+" [PF]",
            Language.getInstance().GetString("88708")+" [PF]"} );
            // Indexes 0–2 are single phases saved as they are. Index 3, the localized fourth
            // entry, makes Set Rules write one rule for each of phases 0, 1 and 2 instead of a
            // single rule.
            comboBoxPhases.Items.AddRange( new object[] {
            "Phase 1",
            "Phase 2",
            "Phase 3",
            Language.getInstance().GetString("44740")});
            // Index 0 is minutes and 1 is seconds. The selected index is stored directly as t5 in
            // type III and IV rules, and the unit handler resets it to 1.
            comboBoxTime.Items.AddRange( new object[] {
            "min",
            "sec"} );
        }

        /// <summary>
        /// Event türü seçimi değiştiğinde çağrılır.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.comboBoxEventTypes_SelectedIndexChanged)
        /// </summary>
        private void comboBoxEventTypes_SelectedIndexChanged( object d, EventArgs e )
        {
            
            if ( comboBoxEventTypes.SelectedIndex == 0 )
            {
                pictureBoxEvent.Image = Resources.EventType1;
                panelEventType1_2.Visible = true;
                panelEventType3_4.Visible = false;
                comboBoxTime.Visible = false;
            }
            else if ( comboBoxEventTypes.SelectedIndex == 1 )
            {
                pictureBoxEvent.Image = Resources.EventType2;
                panelEventType1_2.Visible = true;
                panelEventType3_4.Visible = false;
                comboBoxTime.Visible = false;
            }
            else if ( comboBoxEventTypes.SelectedIndex == 2 )
            {
                pictureBoxEvent.Image = Resources.EventType3;
                panelEventType1_2.Visible = false;
                panelEventType3_4.Visible = true;
                comboBoxTime.Visible = true;
            }
            else if ( comboBoxEventTypes.SelectedIndex == 3 )
            {
                pictureBoxEvent.Image = Resources.EventType4;
                panelEventType1_2.Visible = false;
                panelEventType3_4.Visible = true;
                comboBoxTime.Visible = true;
            }
            // Resetting the unit also refreshes labels and masks, but SelectedIndexChanged fires
            // only when the index actually changes. If the unit was already 0, the unit handler
            // does not run again and the current phase and time choices are kept.
            comboBoxUnits.SelectedIndex = 0;
        }
        /// <summary>
        /// Birim seçimi değiştiğinde çağrılır.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged( object d, EventArgs e )
        {
            
            // Each branch writes the unit text to all three unit labels and gives all three
            // threshold boxes the same mask, so whichever panel is visible shows matching input.
            // In a MaskedTextBox each 9 is an optional digit, so the mask length is the most
            // digits that can be typed: eight for W, seven for VA and ten for the other units.
            if ( comboBoxUnits.SelectedIndex == 0 )//W
            {
                labelPhase.Visible = comboBoxPhases.Visible = true;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "W";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "99999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 1 )//VA
            {
                labelPhase.Visible = comboBoxPhases.Visible = true;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "VA";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 2 )//VAR
            {
                labelPhase.Visible = comboBoxPhases.Visible = true;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "VAR";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 3 )//PF
            {
                labelPhase.Visible = comboBoxPhases.Visible = true;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "PF";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 4 )//I
            {
                // Index 4 shows the ampere symbol A on the labels, although its list entry is
                // marked [I].
                labelPhase.Visible = comboBoxPhases.Visible = true;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "A";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 5 )
            {
                // Indexes 5 to 7 hide the phase label and selector; Set Rules ignores the selector
                // for these units and saves phase code 4.
                labelPhase.Visible = comboBoxPhases.Visible = false;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "VAR";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 6 )//PF(N)
            {
                labelPhase.Visible = comboBoxPhases.Visible = false;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "PF";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            else if ( comboBoxUnits.SelectedIndex == 7 )
            {
                labelPhase.Visible = comboBoxPhases.Visible = false;
                labelAUnit.Text = labelAUnit1.Text = labelAUnit2.Text = "PF";
                maskedTextBoxThreshold.Mask = maskedTextBoxThreshold1.Mask = maskedTextBoxThreshold2.Mask = "9999999999";
            }
            // Runs after every unit change, so each change of unit returns the phase to the first
            // entry and the time unit to seconds.
            comboBoxPhases.SelectedIndex = 0;
            comboBoxTime.SelectedIndex = 1;
        }
        
        /// <summary>
        /// Window kapatma düğmesine basıldığında çağrılır.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.buttonCancel_Click)
        /// </summary>
        private void buttonCancel_Click( object d, EventArgs e )
        {
            
            // Closes without saving; only the Set Rules handler writes to the device database.
            Close();
        }
        /// <summary>
        /// Create Rules düğmesine basıldığında çağrılır.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.buttonCreate_Click)
        /// </summary>
        private void buttonCreate_Click( object d, EventArgs e )
        {
            
            // result starts true and is cleared only by a missing device database or an exception
            // while storing. Validation failures return early with their own message and never
            // reach the summary message at the end.
            bool result = true;
            if ( comboBoxEventTypes.SelectedIndex == 0 || comboBoxEventTypes.SelectedIndex == 1 )//Event Type 1,2
            {
                // Threshold, time and hysteresis must each be non-blank, and because of Trim a box
                // holding only spaces counts as blank. The first blank one shows its own message
                // and returns before anything is parsed or stored.
                if ( maskedTextBoxThreshold.Text.Trim() == "" )
                {
                    MessageBox.Show( Language.getInstance().GetString("267846"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );                        return;
                }

                if ( maskedTextBoxTime.Text.Trim() == "" )
                {
                    MessageBox.Show( Language.getInstance().GetString("268662"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );                        return;
                }
                if ( maskedTextBoxHesteresis.Text.Trim() == "" )
                {
                    MessageBox.Show( Language.getInstance().GetString("268678"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );                        return;
                }
                byte phase = 0;
                // Units 5 to 7 force phase code 4 whatever the hidden phase selector holds.
                if ( comboBoxUnits.SelectedIndex == 5 || comboBoxUnits.SelectedIndex == 6 || comboBoxUnits.SelectedIndex == 7 )
                {
                    phase = 4;


                }
                else
                {
                    // The selector index becomes the phase code directly: 0, 1 or 2 for single
                    // phases, 3 for the fourth entry.
                    phase = (byte)comboBoxPhases.SelectedIndex;
                }
                byte alert = (byte)comboBoxEventTypes.SelectedIndex;
                byte units = (byte)comboBoxUnits.SelectedIndex;
                // Spaces are removed before parsing so int.Parse sees only the typed digits; the
                // non-blank check above ensures at least one digit remains.
                int t1 = int.Parse( maskedTextBoxThreshold.Text.Replace(" ", "") );
                int t2 = t1;
                int time = int.Parse( maskedTextBoxTime.Text.Replace(" ", "") );
                byte hysteresis;
                // Hysteresis must fit a byte. The mask allows up to 999, but byte.TryParse fails
                // above 255, so for example 300 shows the hysteresis message and nothing is saved,
                // while 255 passes.
                if ( !byte.TryParse( maskedTextBoxHesteresis.Text, out hysteresis ) )
                {
                    MessageBox.Show( Language.getInstance().GetString("268678"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );                        return;
                }


                // Every rule created here is stored as active (1).
                byte active = (byte)( 1 );
                // Phase code 3, the fourth phase entry, is expanded into three rules below; any
                // other code, including 4 for units 5 to 7, gives a single rule.
                if ( phase != 3 )
                {
                    RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA = new RecordEvent_1_2_RuleEA( DateTime.Now, phase, alert, units, t1, t2, time, hysteresis, active );
                    try
                    {
                        if ( dbDevice != null )
                        {
                            // The rule is added first. The change entry is then built from the
                            // rule's Time, Type, RecordId and Active values as they stand after
                            // AddRecord, so these two calls must keep this order.
                            dbDevice.tableEvent_1_2_Rules.AddRecord( recordEvent_1_2_RuleEA );
                            dbDevice.tableEventChanges.AddRecord( new RecordEventChangeEA( recordEvent_1_2_RuleEA.Time, recordEvent_1_2_RuleEA.Type, recordEvent_1_2_RuleEA.RecordId, recordEvent_1_2_RuleEA.Active ) );
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    catch ( Exception ex )
                    {
                        // A storage exception is logged with the device id and clears result, so
                        // the dialog stays open and shows the error message.
                        Logger.getInstance().Error( _deviceId, "Event Rule Add Record", "Error: {0}", ex.Message );
                        result = false;
                    }
                }
                else
                {
                    // Builds one rule per phase 0, 1 and 2 with otherwise identical values. Each
                    // pass has its own try block, so a failure on one phase is logged and the loop
                    // still tries the rest. Some phases may therefore already be stored when the
                    // error message appears.
                    for ( byte i = 0; i < 3; i++ )
                    {
                        // Each pass calls DateTime.Now separately, so the three rules can carry
                        // slightly different times, unlike the type III and IV path.
                        RecordEvent_1_2_RuleEA recordEvent_1_2_RuleEA = new RecordEvent_1_2_RuleEA( DateTime.Now, i, alert, units, t1, t2, time, hysteresis, active );
                        try
                        {
                            if ( dbDevice != null )
                            {
                                dbDevice.tableEvent_1_2_Rules.AddRecord( recordEvent_1_2_RuleEA );
                                dbDevice.tableEventChanges.AddRecord( new RecordEventChangeEA( recordEvent_1_2_RuleEA.Time, recordEvent_1_2_RuleEA.Type, recordEvent_1_2_RuleEA.RecordId, recordEvent_1_2_RuleEA.Active ) );
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch ( Exception ex )
                        {
                            Logger.getInstance().Error( _deviceId, "Event Rule Add Record", "Error: {0}", ex.Message );
                            result = false;
                        }
                    }
                }
            }
            else if ( comboBoxEventTypes.SelectedIndex == 2 || comboBoxEventTypes.SelectedIndex == 3 )// Event Type 3.4
            {
                // Types III and IV need both thresholds, the time and the hysteresis. Blank fields
                // are checked in that order, and the first one found ends the method with its
                // message.
                if ( maskedTextBoxThreshold1.Text.Trim() == "" )
                {
                    MessageBox.Show(Language.getInstance().GetString("268710"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if ( maskedTextBoxThreshold2.Text.Trim() == "" )
                {
                    MessageBox.Show(Language.getInstance().GetString("268758"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if ( maskedTextBoxTime.Text.Trim() == "" )
                {
                    MessageBox.Show(Language.getInstance().GetString("268662"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if ( maskedTextBoxHesteresis.Text.Trim() == "" )
                {
                    MessageBox.Show(Language.getInstance().GetString("268678"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // One timestamp is captured here and shared by every record written below,
                // including all three in the per-phase loop.
                DateTime time = DateTime.Now;
                byte phase = 0;
                if ( comboBoxUnits.SelectedIndex == 5 || comboBoxUnits.SelectedIndex == 6 || comboBoxUnits.SelectedIndex == 7 )
                {
                    phase = 4;


                }
                else
                {
                    phase = (byte)comboBoxPhases.SelectedIndex;
                }
                byte alert = (byte)comboBoxEventTypes.SelectedIndex;
                byte units = (byte)comboBoxUnits.SelectedIndex;
                // Record fields are filled as follows: t1 and t2 both hold threshold 1, t3 the
                // time value, t4 threshold 2, and t5 the minute/second index. For example,
                // thresholds 100 and 250 with time 30 in seconds give t1=100, t2=100, t3=30,
                // t4=250 and t5=1.
                int t1 = int.Parse( maskedTextBoxThreshold1.Text.Replace(" ", "") );
                int t2 = t1;
                int t3 = int.Parse( maskedTextBoxTime.Text.Replace(" ", "") );
                int t4 = int.Parse( maskedTextBoxThreshold2.Text.Replace(" ", "") );
                int t5 = comboBoxTime.SelectedIndex;
                byte hysteresis;
                if ( !byte.TryParse( maskedTextBoxHesteresis.Text, out hysteresis ) )
                {
                    MessageBox.Show(Language.getInstance().GetString("268678"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                byte active = (byte)( 1 );
                if ( phase != 3 )
                {
                    RecordEvent_3_4_RuleEA recordEvent_3_4_RuleEA = new RecordEvent_3_4_RuleEA( time, phase, alert, units, t1, t2, t3, t4, t5, hysteresis, active );
                    try
                    {
                        if ( dbDevice != null )
                        {
                            dbDevice.tableEvent_3_4_Rules.AddRecord( recordEvent_3_4_RuleEA );
                            dbDevice.tableEventChanges.AddRecord( new RecordEventChangeEA( recordEvent_3_4_RuleEA.Time, recordEvent_3_4_RuleEA.Type, recordEvent_3_4_RuleEA.RecordId, recordEvent_3_4_RuleEA.Active ) );
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    catch ( Exception ex )
                    {
                        Logger.getInstance().Error( _deviceId, "Event Rule Add Record", "Error: {0}", ex.Message );
                        result = false;
                    }
                }
                else
                {
                    // A failure on one phase does not stop the others, and all three rules share
                    // the timestamp captured above.
                    for ( byte i = 0; i < 3; i++ )
                    {
                        RecordEvent_3_4_RuleEA recordEvent_3_4_RuleEA = new RecordEvent_3_4_RuleEA( time, i, alert, units, t1, t2, t3, t4, t5, hysteresis, active );
                        try
                        {
                            if ( dbDevice != null )
                            {
                                dbDevice.tableEvent_3_4_Rules.AddRecord( recordEvent_3_4_RuleEA );
                                dbDevice.tableEventChanges.AddRecord( new RecordEventChangeEA( recordEvent_3_4_RuleEA.Time, recordEvent_3_4_RuleEA.Type, recordEvent_3_4_RuleEA.RecordId, recordEvent_3_4_RuleEA.Active ) );
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch ( Exception ex )
                        {
                            Logger.getInstance().Error( _deviceId, "Event Rule Add Record", "Error: {0}", ex.Message );
                            result = false;
                        }
                    }
                }
            }
            // On success the confirmation is shown and the dialog closes. On failure it stays open
            // with the entered values still in place.
            if ( result )
            {
                MessageBox.Show( Language.getInstance().GetString("AddRuleComplete"), Language.getInstance().GetString("34952"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                this.Close();
            }
            else
            {
                // Shown when no device database was opened or any AddRecord threw; exception
                // details go only to the log.
                MessageBox.Show( Language.getInstance().GetString("an unknown error"), Language.getInstance().GetString("35174"), MessageBoxButtons.OK, MessageBoxIcon.Hand );

            }
        }

        /// <summary>
        /// Stringleri pencereye yükler.
        /// (Norvavan.Tracking.FormEventCreateEA.SetText)
        /// </summary>
        private void SetText()
        {
            // Replaces designer captions with localized text and appends fixed suffixes (" 1", "
            // 2", " [%]") to the threshold, time and hysteresis labels. It touches only label and
            // button text, so its place before Init does not affect the combo items.
            labelEventDescription.Text = Language.getInstance().GetString("269098");
            labelDefineEventInfo0.Text = Language.getInstance().GetString("269140");
            labelEventType.Text = Language.getInstance().GetString("89246");
            labelUnit.Text = Language.getInstance().GetString("89274");
            labelPhase.Text = Language.getInstance().GetString("45552");
            labelThreshold.Text = Language.getInstance().GetString("268422") + " 1";
            labelThreshold1.Text = Language.getInstance().GetString("268422") + " 1";
            labelThreshold2.Text = Language.getInstance().GetString("268422") + " 2";
            labelTime.Text = Language.getInstance().GetString("89358") + " 1";
            labelATimeUnit.Text = Language.getInstance().GetString("36986");
            labelHysteresis.Text = Language.getInstance().GetString("89392") + " [%]";
            buttonCreate.Text = Language.getInstance().GetString("47290"); 
            buttonCancel.Text = Language.getInstance().GetString("2486");
        }

        /// <summary>
        /// Girilen değeri kontrol eder
        /// Parametreler:
        //  box: Masked Textbox nesne
        //  st: int değeri- min
        //  en: int değeri -max
        /// (Norvavan.Tracking.FormEventCreateEA.zamanaraligimesaji)
        /// </summary>
        private void zamanaraligimesaji( MaskedTextBox box, int st, int en )
        {
            
            // Clamps the box to the upper limit en. An empty box is left as it is. A value above
            // en is replaced by en, and a message shows the limit followed by the text of
            // labelAUnit2, which matches the other unit labels because the unit handler sets all
            // three together.
            Language language = Language.getInstance();
            if ( box.Text != null && box.Text != "" )
            {
                // The comparison is done in double, so a ten-digit entry can be compared with
                // Int32.MaxValue without int overflow. For example, 3000000000 is above
                // 2147483647, so the box is reset to 2147483647.
                if ( System.Convert.ToDouble( box.Text ) > en )
                {
                    box.Text = System.Convert.ToString( en );
                    MessageBox.Show( ( Language.getInstance().GetString("269158") + en + " " ) + labelAUnit2.Text, language.GetString("35174"), MessageBoxButtons.OK, MessageBoxIcon.Hand );
                }
            }
        }
        
        /// <summary>
        /// Eşik değer 1'den bileşenler ayrıldığına çağrılan method.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.maskedTextBoxThreshold1_Leave)
        /// </summary>
        private void maskedTextBoxThreshold1_Leave( object d, EventArgs e )
        {
            
            // The cap depends on the selected unit: 9999999 for W, 99999 for VA and Int32.MaxValue
            // for every other unit. For example, with unit W the mask allows eight digits, so
            // 12345678 can be typed and is reset to 9999999 when focus leaves the box.
            switch ( comboBoxUnits.SelectedIndex )
            {
                case 0:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, 9999999 );
                    break;
                case 1:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, 99999 );
                    break;
                case 2:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;
                case 3:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;
                case 4:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;
                case 5:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;
                case 6:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;
                case 7:
                    zamanaraligimesaji( maskedTextBoxThreshold1, 0, Int32.MaxValue );
                    break;


            }
        }
        /// <summary>
        /// Eşik değer 2'den bileşenler ayrıldığına çağrılan method.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.maskedTextBoxThreshold2_Leave)
        /// </summary>
        private void maskedTextBoxThreshold2_Leave( object d, EventArgs e )
        {
            
            // Applies the same per-unit limits as threshold 1 to the second threshold of types III
            // and IV.
            switch ( comboBoxUnits.SelectedIndex )
            {
                case 0:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, 9999999 );
                    break;
                case 1:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, 99999 );
                    break;
                case 2:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
                case 3:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
                case 4:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
                case 5:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
                case 6:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
                case 7:
                    zamanaraligimesaji( maskedTextBoxThreshold2, 0, Int32.MaxValue );
                    break;
            }
        }


        /// <summary>
        /// Eşik değer 1,2'den bileşenler ayrıldığına çağrılan method.
        /// Parametreler:
        //  d: Sender nesne.(Sender object)
        //  e: EventArgs.
        /// (Norvavan.Tracking.FormEventCreateEA.maskedTextBoxThreshold_Leave)
        /// </summary>
        private void maskedTextBoxThreshold_Leave( object d, EventArgs e )
        {
            
            switch ( comboBoxUnits.SelectedIndex )
            {
                case 0:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, 9999999 );
                    break;
                case 1:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, 99999 );
                    break;
                case 2:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;
                case 3:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;
                case 4:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;
                case 5:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;
                case 6:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;
                case 7:
                    zamanaraligimesaji( maskedTextBoxThreshold, 0, Int32.MaxValue );
                    break;


            }
        }
    }
}
