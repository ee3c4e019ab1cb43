/*
 * Shows a small fixed dialog where the user picks a start and end date-time and writes that range
 * into the WrapperDateTime handed to the constructor. The caller keeps that object and reads Start
 * and End after the form closes. They are set only when the button is clicked with start strictly
 * before end, so closing the window any other way leaves them untouched.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class FormStatisticsV12ReportSelection3 : Form
    {
        #region Field

        /// <summary>
        /// The caller owns this object; the form only writes its Start and End.
        /// </summary>
        private WrapperDateTime _wDateTime;

        #endregion

        #region GUI Fields

        private Button buttonCreate;
        private IContainer components;
        private GroupBox groupBox1;
        private Panel panelContent;
        private Label labelAlarmReportSelectionInfo0;
        private Label labelSplit;
        private Label labelDateRange;
        private DateTimePicker dateTimePickerAEndDate;
        private DateTimePicker dateTimePickerAStartDate;

        #endregion

        public FormStatisticsV12ReportSelection3(WrapperDateTime d)
        {
            _wDateTime = d;

            InitializeComponent();
            // Must follow InitializeComponent, because the labels and button it sets do not exist
            // until then.
            SetText();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Equal values are rejected too: start 10:00 and end 10:00 show the warning, and the
            // form stays open for correction.
            if (dateTimePickerAStartDate.Value >= dateTimePickerAEndDate.Value)
            {
                MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46898), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The only place the range is written, and only just before the form closes.
                _wDateTime.Start = dateTimePickerAStartDate.Value;
                _wDateTime.End = dateTimePickerAEndDate.Value;
                Close();
            }
        }

        private void SetText()
        {
            // Replaces the designer's default captions with strings from
            // KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry.
            Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45074);
            labelAlarmReportSelectionInfo0.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(188272);
            labelDateRange.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47262);
            buttonCreate.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47290);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCreate = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelContent = new System.Windows.Forms.Panel();
            this.labelAlarmReportSelectionInfo0 = new System.Windows.Forms.Label();
            this.labelSplit = new System.Windows.Forms.Label();
            this.labelDateRange = new System.Windows.Forms.Label();
            this.dateTimePickerAEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerAStartDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox1.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(423, 99);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(116, 23);
            this.buttonCreate.TabIndex = 20;
            this.buttonCreate.Text = "Save";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelContent);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(540, 92);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.labelAlarmReportSelectionInfo0);
            this.panelContent.Controls.Add(this.labelSplit);
            this.panelContent.Controls.Add(this.labelDateRange);
            this.panelContent.Controls.Add(this.dateTimePickerAEndDate);
            this.panelContent.Controls.Add(this.dateTimePickerAStartDate);
            this.panelContent.Location = new System.Drawing.Point(3, 11);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(536, 73);
            this.panelContent.TabIndex = 16;
            // 
            // labelAlarmReportSelectionInfo0
            // 
            this.labelAlarmReportSelectionInfo0.AutoSize = true;
            this.labelAlarmReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
            this.labelAlarmReportSelectionInfo0.Name = "labelAlarmReportSelectionInfo0";
            this.labelAlarmReportSelectionInfo0.Size = new System.Drawing.Size(262, 13);
            this.labelAlarmReportSelectionInfo0.TabIndex = 14;
            this.labelAlarmReportSelectionInfo0.Text = "Please select start and end data of the time interval";
            // 
            // labelSplit
            // 
            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new System.Drawing.Point(209, 39);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(10, 13);
            this.labelSplit.TabIndex = 13;
            this.labelSplit.Text = "/";
            // 
            // labelDateRange
            // 
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(2, 39);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(71, 13);
            this.labelDateRange.TabIndex = 12;
            this.labelDateRange.Text = "Time interval";
            // 
            // dateTimePickerAEndDate
            // 
            this.dateTimePickerAEndDate.CustomFormat = "yyyy.MM.dd HH:mm";
            this.dateTimePickerAEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerAEndDate.Location = new System.Drawing.Point(224, 35);
            this.dateTimePickerAEndDate.Name = "dateTimePickerAEndDate";
            this.dateTimePickerAEndDate.Size = new System.Drawing.Size(131, 20);
            this.dateTimePickerAEndDate.TabIndex = 11;
            // 
            // dateTimePickerAStartDate
            // 
            this.dateTimePickerAStartDate.CustomFormat = "yyyy.MM.dd HH:mm";
            this.dateTimePickerAStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerAStartDate.Location = new System.Drawing.Point(77, 35);
            this.dateTimePickerAStartDate.Name = "dateTimePickerAStartDate";
            this.dateTimePickerAStartDate.Size = new System.Drawing.Size(128, 20);
            this.dateTimePickerAStartDate.TabIndex = 10;
            // 
            // FormStatisticsV12ReportSelection3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 123);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(546, 145);
            this.Name = "FormStatisticsV12ReportSelection3";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Time Interval";
            this.groupBox1.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
