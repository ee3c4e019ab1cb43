/*
 * Shows a dialog where the user picks a start and an end date-time, and writes them into a
 * WrapperDateTime that the caller passes in. The constructor first makes a static call, then
 * stores the wrapper, builds the controls and fills their captions with localized text. Clicking
 * OK checks the range. If the range is valid, the form copies both picker values into the wrapper
 * and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    internal class FormStatisticsReportSelection3 : Form
    {
        /// <summary>
        /// Shared with the caller, who reads Start and End from it after the dialog closes.
        /// </summary>
        private WrapperDateTime _wDateTime;
        private IContainer components;
        private GroupBox groupBox1;
        private Panel panelContent;
        private Label labelAlarmReportSelectionInfo0;
        private Label labelSplit;
        private Label labelDateRage;
        private DateTimePicker dateTimePickerAEndDate;
        private DateTimePicker dateTimePickerAStartDate;
        private Button buttonCreate;

        public FormStatisticsReportSelection3(WrapperDateTime d)
        {
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
            _wDateTime = d;
            InitializeComponent();
            // Must follow InitializeComponent, because SetText writes to the controls created
            // there.
            SetText();
        }

        private void buttonCreate_Click(object d, EventArgs e)
        {
            // The test is >=, so an equal start and end is rejected as well; the dialog stays open
            // and the wrapper keeps its old values.
            if (dateTimePickerAStartDate.Value >= dateTimePickerAEndDate.Value)
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46898)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The wrapper is written only on this path, so closing the window any other way
                // leaves the caller's range unchanged.
                _wDateTime.Start = dateTimePickerAStartDate.Value;
                _wDateTime.End = dateTimePickerAEndDate.Value;
                Close();
            }
        }

        private void SetText()
        {
            Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45074));
            labelAlarmReportSelectionInfo0.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(188272));
            labelDateRage.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47262));
            buttonCreate.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47290));
        }
        

        protected override void Dispose(bool d)
        {
            if (d && components != null)
                components.Dispose();
            base.Dispose(d);
        }

        private void InitializeComponent()
        {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(1732))
            {
            }
            else
            {
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.panelContent = new System.Windows.Forms.Panel();
                this.labelAlarmReportSelectionInfo0 = new System.Windows.Forms.Label();
                this.labelSplit = new System.Windows.Forms.Label();
                this.labelDateRage = new System.Windows.Forms.Label();
                this.dateTimePickerAEndDate = new System.Windows.Forms.DateTimePicker();
                this.dateTimePickerAStartDate = new System.Windows.Forms.DateTimePicker();
                this.buttonCreate = new System.Windows.Forms.Button();
                this.groupBox1.SuspendLayout();
                this.panelContent.SuspendLayout();
                this.SuspendLayout();
                this.groupBox1.Controls.Add(this.panelContent);
                this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
                this.groupBox1.Location = new System.Drawing.Point(0, 0);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(542, 92);
                this.groupBox1.TabIndex = 1;
                this.groupBox1.TabStop = false;
                this.panelContent.Controls.Add(this.labelAlarmReportSelectionInfo0);
                this.panelContent.Controls.Add(this.labelSplit);
                this.panelContent.Controls.Add(this.labelDateRage);
                this.panelContent.Controls.Add(this.dateTimePickerAEndDate);
                this.panelContent.Controls.Add(this.dateTimePickerAStartDate);
                this.panelContent.Location = new System.Drawing.Point(3, 11);
                this.panelContent.Name = "panelContent";
                this.panelContent.Size = new System.Drawing.Size(536, 73);
                this.panelContent.TabIndex = 16;
                this.labelAlarmReportSelectionInfo0.AutoSize = true;
                this.labelAlarmReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
                this.labelAlarmReportSelectionInfo0.Name = "labelAlarmReportSelectionInfo0";
                this.labelAlarmReportSelectionInfo0.Size = new System.Drawing.Size(262, 13);
                this.labelAlarmReportSelectionInfo0.TabIndex = 14;
                this.labelAlarmReportSelectionInfo0.Text = "Alarm-Bericht ist für den gegebenen Zeitraum  verfügbar.";
                this.labelSplit.AutoSize = true;
                this.labelSplit.Location = new System.Drawing.Point(209, 39);
                this.labelSplit.Name = "labelSplit";
                this.labelSplit.Size = new System.Drawing.Size(10, 13);
                this.labelSplit.TabIndex = 13;
                this.labelSplit.Text = "—";
                this.labelDateRage.AutoSize = true;
                this.labelDateRage.Location = new System.Drawing.Point(2, 39);
                this.labelDateRage.Name = "labelDateRage";
                this.labelDateRage.Size = new System.Drawing.Size(71, 13);
                this.labelDateRage.TabIndex = 12;
                this.labelDateRage.Text = "Datumsbereich:";
                this.dateTimePickerAEndDate.CustomFormat = "dd/MM/yy  HH:mm:ss";
                this.dateTimePickerAEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dateTimePickerAEndDate.Location = new System.Drawing.Point(224, 35);
                this.dateTimePickerAEndDate.Name = "dateTimePickerAEndDate";
                this.dateTimePickerAEndDate.Size = new System.Drawing.Size(131, 20);
                this.dateTimePickerAEndDate.TabIndex = 11;
                this.dateTimePickerAStartDate.CustomFormat = "dd/MM/yy  HH:mm:ss";
                this.dateTimePickerAStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dateTimePickerAStartDate.Location = new System.Drawing.Point(77, 35);
                this.dateTimePickerAStartDate.Name = "dateTimePickerAStartDate";
                this.dateTimePickerAStartDate.Size = new System.Drawing.Size(128, 20);
                this.dateTimePickerAStartDate.TabIndex = 10;
                this.buttonCreate.Location = new System.Drawing.Point(423, 98);
                this.buttonCreate.Name = "buttonCreate";
                this.buttonCreate.Size = new System.Drawing.Size(116, 23);
                this.buttonCreate.TabIndex = 18;
                this.buttonCreate.Text = "OK";
                this.buttonCreate.UseVisualStyleBackColor = true;
                this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
                this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(542, 128);
                this.Controls.Add(this.buttonCreate);
                this.Controls.Add(this.groupBox1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.MaximizeBox = false;
                this.MaximumSize = new System.Drawing.Size(548, 150);
                this.Name = "FormAlarmReportSelection3";
                this.ShowIcon = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Speichernselection";
                this.groupBox1.ResumeLayout(false);
                this.panelContent.ResumeLayout(false);
                this.panelContent.PerformLayout();
                this.ResumeLayout(false);
            }
        }
    }
}
