/*
 * Shows the alarms of one device in a window with two parts: a live panel of per-phase and global
 * indicator boxes, and a history grid for a date range the user picks. Every ten seconds a timer
 * repaints the live panel from the device's current-year database. The constructor finds that
 * database, builds the indicator lookup arrays and hands the filter check boxes to
 * OperationsFormStatisticsEAAlarmDataGridViews, which fills both grids. The handlers here switch
 * between phase and global views, resize grid columns and pass requests on to that object. A range
 * must be loaded first with FillAlarms and only then shown with FillDataGridViewAlarms; after
 * that, each filter or view change only refills the grid.
 */
using Norvavan.Tracking.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormAlarmViewerEA : Form
    {
        /// <summary>
        /// Device id given to the constructor; it selects both the database file record and the
        /// description record.
        /// </summary>
        int _deviceId;
        /// <summary>
        /// Stays null when no database file is recorded for the device and the current year. The
        /// timer is then never started, and the null is still passed to the grid operations object.
        /// </summary>
        DatabaseDeviceEA dbDevice;
        /// <summary>
        /// Created once in the constructor and used by every handler that fills or filters the
        /// grids.
        /// </summary>
        OperationsFormStatisticsEAAlarmDataGridViews _operationAlarmDGV;
        /// <summary>
        /// Shared with the report selection dialog, which writes the chosen Start and End back into
        /// this object.
        /// </summary>
        WrapperDateTime _wDateTime;

        /// <summary>
        /// Owns timerScreenRefresh because the timer is created with this container, so disposing
        /// the container also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Dispose

        /// <summary>
        /// Disposes the owned components only on explicit disposal (disposing true), then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainerLayer1 = new System.Windows.Forms.SplitContainer();
            this.labelAlarms = new System.Windows.Forms.Label();
            this.splitContainerLayer2 = new System.Windows.Forms.SplitContainer();
            this.groupBoxActualAlarms = new System.Windows.Forms.GroupBox();
            this.groupBoxPhaseAlarms = new System.Windows.Forms.GroupBox();
            this.label124 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.p3Alr10pic = new System.Windows.Forms.PictureBox();
            this.p2Alr10pic = new System.Windows.Forms.PictureBox();
            this.p1Alr10pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr10Lbl = new System.Windows.Forms.Label();
            this.p3Alr09pic = new System.Windows.Forms.PictureBox();
            this.p3Alr03pic = new System.Windows.Forms.PictureBox();
            this.p3Alr02pic = new System.Windows.Forms.PictureBox();
            this.p3Alr08pic = new System.Windows.Forms.PictureBox();
            this.p3Alr01pic = new System.Windows.Forms.PictureBox();
            this.p3Alr04pic = new System.Windows.Forms.PictureBox();
            this.p3Alr07pic = new System.Windows.Forms.PictureBox();
            this.p3Alr05pic = new System.Windows.Forms.PictureBox();
            this.p3Alr06pic = new System.Windows.Forms.PictureBox();
            this.p2Alr09pic = new System.Windows.Forms.PictureBox();
            this.p2Alr03pic = new System.Windows.Forms.PictureBox();
            this.p2Alr02pic = new System.Windows.Forms.PictureBox();
            this.p2Alr08pic = new System.Windows.Forms.PictureBox();
            this.p2Alr01pic = new System.Windows.Forms.PictureBox();
            this.p2Alr04pic = new System.Windows.Forms.PictureBox();
            this.p2Alr07pic = new System.Windows.Forms.PictureBox();
            this.p2Alr05pic = new System.Windows.Forms.PictureBox();
            this.p2Alr06pic = new System.Windows.Forms.PictureBox();
            this.p1Alr09pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr01Lbl = new System.Windows.Forms.Label();
            this.phaseAlr09Lbl = new System.Windows.Forms.Label();
            this.p1Alr03pic = new System.Windows.Forms.PictureBox();
            this.p1Alr02pic = new System.Windows.Forms.PictureBox();
            this.p1Alr08pic = new System.Windows.Forms.PictureBox();
            this.p1Alr01pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr05Lbl = new System.Windows.Forms.Label();
            this.phaseAlr04Lbl = new System.Windows.Forms.Label();
            this.p1Alr04pic = new System.Windows.Forms.PictureBox();
            this.p1Alr07pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr06Lbl = new System.Windows.Forms.Label();
            this.phaseAlr08Lbl = new System.Windows.Forms.Label();
            this.p1Alr05pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr07Lbl = new System.Windows.Forms.Label();
            this.phaseAlr02Lbl = new System.Windows.Forms.Label();
            this.p1Alr06pic = new System.Windows.Forms.PictureBox();
            this.phaseAlr03Lbl = new System.Windows.Forms.Label();
            this.groupBoxGlobalAlarms = new System.Windows.Forms.GroupBox();
            this.globalAlr08Lbl = new System.Windows.Forms.Label();
            this.gAlr08pic = new System.Windows.Forms.PictureBox();
            this.globalAlr04Lbl = new System.Windows.Forms.Label();
            this.gAlr04pic = new System.Windows.Forms.PictureBox();
            this.globalAlr05Lbl = new System.Windows.Forms.Label();
            this.gAlr05pic = new System.Windows.Forms.PictureBox();
            this.splitContainerLayer3 = new System.Windows.Forms.SplitContainer();
            this.labelStatisticsReportInfo5 = new System.Windows.Forms.Label();
            this.linkLabelCreateReport1 = new System.Windows.Forms.LinkLabel();
            this.splitContainerLayer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer5 = new System.Windows.Forms.SplitContainer();
            this.panelGlobalAlarms = new System.Windows.Forms.Panel();
            this.checkBoxTotalOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxPhaseVoltageConnectionError = new System.Windows.Forms.CheckBox();
            this.checkBoxTotalUnderCompensation = new System.Windows.Forms.CheckBox();
            this.panelPhaseAlarms = new System.Windows.Forms.Panel();
            this.checkBoxOverHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDC = new System.Windows.Forms.CheckBox();
            this.checkBoxOverHDV = new System.Windows.Forms.CheckBox();
            this.checkBoxOverTHDV = new System.Windows.Forms.CheckBox();
            this.checkBoxMissingPhase = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxOverCurrent = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderVoltage = new System.Windows.Forms.CheckBox();
            this.checkBoxOverVoltage = new System.Windows.Forms.CheckBox();
            this.radioButtonPhaseAlarms = new System.Windows.Forms.RadioButton();
            this.radioButtonGlobalAlarms = new System.Windows.Forms.RadioButton();
            this.splitContainerLayer6 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAlarms = new System.Windows.Forms.DataGridView();
            this.ColumnAlarmDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAlarmDetails = new System.Windows.Forms.DataGridView();
            this.labelReportInfoAlarmDetail = new System.Windows.Forms.Label();
            this.timerScreenRefresh = new System.Windows.Forms.Timer(this.components);
            this.splitContainerLayer1.Panel1.SuspendLayout();
            this.splitContainerLayer1.Panel2.SuspendLayout();
            this.splitContainerLayer1.SuspendLayout();
            this.splitContainerLayer2.Panel1.SuspendLayout();
            this.splitContainerLayer2.Panel2.SuspendLayout();
            this.splitContainerLayer2.SuspendLayout();
            this.groupBoxActualAlarms.SuspendLayout();
            this.groupBoxPhaseAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr10pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr10pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr10pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr09pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr03pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr02pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr08pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr01pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr04pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr07pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr05pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr06pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr09pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr03pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr02pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr08pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr01pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr04pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr07pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr05pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr06pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr09pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr03pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr02pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr08pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr01pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr04pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr07pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr05pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr06pic)).BeginInit();
            this.groupBoxGlobalAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr08pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr04pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr05pic)).BeginInit();
            this.splitContainerLayer3.Panel1.SuspendLayout();
            this.splitContainerLayer3.Panel2.SuspendLayout();
            this.splitContainerLayer3.SuspendLayout();
            this.splitContainerLayer4.Panel1.SuspendLayout();
            this.splitContainerLayer4.Panel2.SuspendLayout();
            this.splitContainerLayer4.SuspendLayout();
            this.splitContainerLayer5.Panel1.SuspendLayout();
            this.splitContainerLayer5.Panel2.SuspendLayout();
            this.splitContainerLayer5.SuspendLayout();
            this.panelGlobalAlarms.SuspendLayout();
            this.panelPhaseAlarms.SuspendLayout();
            this.splitContainerLayer6.Panel1.SuspendLayout();
            this.splitContainerLayer6.Panel2.SuspendLayout();
            this.splitContainerLayer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmDetails)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainerLayer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainerLayer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelAlarms);
            // 
            // splitContainerLayer1.Panel2
            // 
            this.splitContainerLayer1.Panel2.Controls.Add(this.splitContainerLayer2);
            this.splitContainerLayer1.Size = new System.Drawing.Size(981, 500);
            this.splitContainerLayer1.SplitterDistance = 69;
            this.splitContainerLayer1.SplitterWidth = 1;
            this.splitContainerLayer1.TabIndex = 0;
            // 
            // labelAlarms
            // 
            this.labelAlarms.AutoSize = true;
            this.labelAlarms.BackColor = System.Drawing.Color.Transparent;
            this.labelAlarms.Font = new System.Drawing.Font("Verdana", 22.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelAlarms.ForeColor = System.Drawing.Color.White;
            this.labelAlarms.Location = new System.Drawing.Point(6, 20);
            this.labelAlarms.Name = "labelAlarms";
            this.labelAlarms.Size = new System.Drawing.Size(125, 36);
            this.labelAlarms.TabIndex = 0;
            this.labelAlarms.Text = "ALARMS";
            // 
            // splitContainerLayer2
            // 
            this.splitContainerLayer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer2.IsSplitterFixed = true;
            this.splitContainerLayer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer2.Name = "splitContainerLayer2";
            // 
            // splitContainerLayer2.Panel1
            // 
            this.splitContainerLayer2.Panel1.Controls.Add(this.groupBoxActualAlarms);
            // 
            // splitContainerLayer2.Panel2
            // 
            this.splitContainerLayer2.Panel2.Controls.Add(this.splitContainerLayer3);
            this.splitContainerLayer2.Size = new System.Drawing.Size(981, 430);
            this.splitContainerLayer2.SplitterDistance = 173;
            this.splitContainerLayer2.TabIndex = 0;
            // 
            // groupBoxActualAlarms
            // 
            this.groupBoxActualAlarms.Controls.Add(this.groupBoxPhaseAlarms);
            this.groupBoxActualAlarms.Controls.Add(this.groupBoxGlobalAlarms);
            this.groupBoxActualAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxActualAlarms.Location = new System.Drawing.Point(0, 0);
            this.groupBoxActualAlarms.Name = "groupBoxActualAlarms";
            this.groupBoxActualAlarms.Size = new System.Drawing.Size(173, 430);
            this.groupBoxActualAlarms.TabIndex = 310;
            this.groupBoxActualAlarms.TabStop = false;
            this.groupBoxActualAlarms.Text = "Actual alarms";
            // 
            // groupBoxPhaseAlarms
            // 
            this.groupBoxPhaseAlarms.Controls.Add(this.label124);
            this.groupBoxPhaseAlarms.Controls.Add(this.label123);
            this.groupBoxPhaseAlarms.Controls.Add(this.label122);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr10pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr10pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr10pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr10Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr09pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr03pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr02pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr08pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr01pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr04pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr07pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr05pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p3Alr06pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr09pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr03pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr02pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr08pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr01pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr04pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr07pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr05pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p2Alr06pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr09pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr01Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr09Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr03pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr02pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr08pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr01pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr05Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr04Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr04pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr07pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr06Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr08Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr05pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr07Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr02Lbl);
            this.groupBoxPhaseAlarms.Controls.Add(this.p1Alr06pic);
            this.groupBoxPhaseAlarms.Controls.Add(this.phaseAlr03Lbl);
            this.groupBoxPhaseAlarms.Location = new System.Drawing.Point(6, 19);
            this.groupBoxPhaseAlarms.Name = "groupBoxPhaseAlarms";
            this.groupBoxPhaseAlarms.Size = new System.Drawing.Size(154, 197);
            this.groupBoxPhaseAlarms.TabIndex = 308;
            this.groupBoxPhaseAlarms.TabStop = false;
            this.groupBoxPhaseAlarms.Text = "Phase";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label124.Location = new System.Drawing.Point(42, 17);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(19, 13);
            this.label124.TabIndex = 332;
            this.label124.Text = "L3";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label123.Location = new System.Drawing.Point(25, 17);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(19, 13);
            this.label123.TabIndex = 331;
            this.label123.Text = "L2";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label122.Location = new System.Drawing.Point(8, 17);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(19, 13);
            this.label122.TabIndex = 330;
            this.label122.Text = "L1";
            // 
            // p3Alr10pic
            // 
            this.p3Alr10pic.BackColor = System.Drawing.Color.White;
            this.p3Alr10pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr10pic.Location = new System.Drawing.Point(43, 173);
            this.p3Alr10pic.Name = "p3Alr10pic";
            this.p3Alr10pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr10pic.TabIndex = 329;
            this.p3Alr10pic.TabStop = false;
            // 
            // p2Alr10pic
            // 
            this.p2Alr10pic.BackColor = System.Drawing.Color.White;
            this.p2Alr10pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr10pic.Location = new System.Drawing.Point(26, 173);
            this.p2Alr10pic.Name = "p2Alr10pic";
            this.p2Alr10pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr10pic.TabIndex = 328;
            this.p2Alr10pic.TabStop = false;
            // 
            // p1Alr10pic
            // 
            this.p1Alr10pic.BackColor = System.Drawing.Color.White;
            this.p1Alr10pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr10pic.Location = new System.Drawing.Point(9, 173);
            this.p1Alr10pic.Name = "p1Alr10pic";
            this.p1Alr10pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr10pic.TabIndex = 327;
            this.p1Alr10pic.TabStop = false;
            // 
            // phaseAlr10Lbl
            // 
            this.phaseAlr10Lbl.AutoSize = true;
            this.phaseAlr10Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr10Lbl.Location = new System.Drawing.Point(64, 175);
            this.phaseAlr10Lbl.Name = "phaseAlr10Lbl";
            this.phaseAlr10Lbl.Size = new System.Drawing.Size(51, 13);
            this.phaseAlr10Lbl.TabIndex = 326;
            this.phaseAlr10Lbl.Text = "Missing Phase";
            // 
            // p3Alr09pic
            // 
            this.p3Alr09pic.BackColor = System.Drawing.Color.White;
            this.p3Alr09pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr09pic.Location = new System.Drawing.Point(43, 158);
            this.p3Alr09pic.Name = "p3Alr09pic";
            this.p3Alr09pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr09pic.TabIndex = 325;
            this.p3Alr09pic.TabStop = false;
            // 
            // p3Alr03pic
            // 
            this.p3Alr03pic.BackColor = System.Drawing.Color.White;
            this.p3Alr03pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr03pic.Location = new System.Drawing.Point(43, 63);
            this.p3Alr03pic.Name = "p3Alr03pic";
            this.p3Alr03pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr03pic.TabIndex = 321;
            this.p3Alr03pic.TabStop = false;
            // 
            // p3Alr02pic
            // 
            this.p3Alr02pic.BackColor = System.Drawing.Color.White;
            this.p3Alr02pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr02pic.Location = new System.Drawing.Point(43, 47);
            this.p3Alr02pic.Name = "p3Alr02pic";
            this.p3Alr02pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr02pic.TabIndex = 324;
            this.p3Alr02pic.TabStop = false;
            // 
            // p3Alr08pic
            // 
            this.p3Alr08pic.BackColor = System.Drawing.Color.White;
            this.p3Alr08pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr08pic.Location = new System.Drawing.Point(43, 143);
            this.p3Alr08pic.Name = "p3Alr08pic";
            this.p3Alr08pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr08pic.TabIndex = 323;
            this.p3Alr08pic.TabStop = false;
            // 
            // p3Alr01pic
            // 
            this.p3Alr01pic.BackColor = System.Drawing.SystemColors.Window;
            this.p3Alr01pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr01pic.Location = new System.Drawing.Point(43, 31);
            this.p3Alr01pic.Name = "p3Alr01pic";
            this.p3Alr01pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr01pic.TabIndex = 322;
            this.p3Alr01pic.TabStop = false;
            // 
            // p3Alr04pic
            // 
            this.p3Alr04pic.BackColor = System.Drawing.Color.White;
            this.p3Alr04pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr04pic.Location = new System.Drawing.Point(43, 79);
            this.p3Alr04pic.Name = "p3Alr04pic";
            this.p3Alr04pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr04pic.TabIndex = 317;
            this.p3Alr04pic.TabStop = false;
            // 
            // p3Alr07pic
            // 
            this.p3Alr07pic.BackColor = System.Drawing.Color.White;
            this.p3Alr07pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr07pic.Location = new System.Drawing.Point(43, 127);
            this.p3Alr07pic.Name = "p3Alr07pic";
            this.p3Alr07pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr07pic.TabIndex = 320;
            this.p3Alr07pic.TabStop = false;
            // 
            // p3Alr05pic
            // 
            this.p3Alr05pic.BackColor = System.Drawing.Color.White;
            this.p3Alr05pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr05pic.Location = new System.Drawing.Point(43, 95);
            this.p3Alr05pic.Name = "p3Alr05pic";
            this.p3Alr05pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr05pic.TabIndex = 319;
            this.p3Alr05pic.TabStop = false;
            // 
            // p3Alr06pic
            // 
            this.p3Alr06pic.BackColor = System.Drawing.Color.White;
            this.p3Alr06pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p3Alr06pic.Location = new System.Drawing.Point(43, 111);
            this.p3Alr06pic.Name = "p3Alr06pic";
            this.p3Alr06pic.Size = new System.Drawing.Size(16, 16);
            this.p3Alr06pic.TabIndex = 318;
            this.p3Alr06pic.TabStop = false;
            // 
            // p2Alr09pic
            // 
            this.p2Alr09pic.BackColor = System.Drawing.Color.White;
            this.p2Alr09pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr09pic.Location = new System.Drawing.Point(26, 158);
            this.p2Alr09pic.Name = "p2Alr09pic";
            this.p2Alr09pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr09pic.TabIndex = 316;
            this.p2Alr09pic.TabStop = false;
            // 
            // p2Alr03pic
            // 
            this.p2Alr03pic.BackColor = System.Drawing.Color.White;
            this.p2Alr03pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr03pic.Location = new System.Drawing.Point(26, 63);
            this.p2Alr03pic.Name = "p2Alr03pic";
            this.p2Alr03pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr03pic.TabIndex = 312;
            this.p2Alr03pic.TabStop = false;
            // 
            // p2Alr02pic
            // 
            this.p2Alr02pic.BackColor = System.Drawing.Color.White;
            this.p2Alr02pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr02pic.Location = new System.Drawing.Point(26, 47);
            this.p2Alr02pic.Name = "p2Alr02pic";
            this.p2Alr02pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr02pic.TabIndex = 315;
            this.p2Alr02pic.TabStop = false;
            // 
            // p2Alr08pic
            // 
            this.p2Alr08pic.BackColor = System.Drawing.Color.White;
            this.p2Alr08pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr08pic.Location = new System.Drawing.Point(26, 143);
            this.p2Alr08pic.Name = "p2Alr08pic";
            this.p2Alr08pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr08pic.TabIndex = 314;
            this.p2Alr08pic.TabStop = false;
            // 
            // p2Alr01pic
            // 
            this.p2Alr01pic.BackColor = System.Drawing.SystemColors.Window;
            this.p2Alr01pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr01pic.Location = new System.Drawing.Point(26, 31);
            this.p2Alr01pic.Name = "p2Alr01pic";
            this.p2Alr01pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr01pic.TabIndex = 313;
            this.p2Alr01pic.TabStop = false;
            // 
            // p2Alr04pic
            // 
            this.p2Alr04pic.BackColor = System.Drawing.Color.White;
            this.p2Alr04pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr04pic.Location = new System.Drawing.Point(26, 79);
            this.p2Alr04pic.Name = "p2Alr04pic";
            this.p2Alr04pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr04pic.TabIndex = 308;
            this.p2Alr04pic.TabStop = false;
            // 
            // p2Alr07pic
            // 
            this.p2Alr07pic.BackColor = System.Drawing.Color.White;
            this.p2Alr07pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr07pic.Location = new System.Drawing.Point(26, 127);
            this.p2Alr07pic.Name = "p2Alr07pic";
            this.p2Alr07pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr07pic.TabIndex = 311;
            this.p2Alr07pic.TabStop = false;
            // 
            // p2Alr05pic
            // 
            this.p2Alr05pic.BackColor = System.Drawing.Color.White;
            this.p2Alr05pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr05pic.Location = new System.Drawing.Point(26, 95);
            this.p2Alr05pic.Name = "p2Alr05pic";
            this.p2Alr05pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr05pic.TabIndex = 310;
            this.p2Alr05pic.TabStop = false;
            // 
            // p2Alr06pic
            // 
            this.p2Alr06pic.BackColor = System.Drawing.Color.White;
            this.p2Alr06pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p2Alr06pic.Location = new System.Drawing.Point(26, 111);
            this.p2Alr06pic.Name = "p2Alr06pic";
            this.p2Alr06pic.Size = new System.Drawing.Size(16, 16);
            this.p2Alr06pic.TabIndex = 309;
            this.p2Alr06pic.TabStop = false;
            // 
            // p1Alr09pic
            // 
            this.p1Alr09pic.BackColor = System.Drawing.Color.White;
            this.p1Alr09pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr09pic.Location = new System.Drawing.Point(9, 158);
            this.p1Alr09pic.Name = "p1Alr09pic";
            this.p1Alr09pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr09pic.TabIndex = 307;
            this.p1Alr09pic.TabStop = false;
            // 
            // phaseAlr01Lbl
            // 
            this.phaseAlr01Lbl.AutoSize = true;
            this.phaseAlr01Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr01Lbl.Location = new System.Drawing.Point(64, 33);
            this.phaseAlr01Lbl.Name = "phaseAlr01Lbl";
            this.phaseAlr01Lbl.Size = new System.Drawing.Size(60, 13);
            this.phaseAlr01Lbl.TabIndex = 98;
            this.phaseAlr01Lbl.Text = "Overvoltage";
            // 
            // phaseAlr09Lbl
            // 
            this.phaseAlr09Lbl.AutoSize = true;
            this.phaseAlr09Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr09Lbl.Location = new System.Drawing.Point(64, 160);
            this.phaseAlr09Lbl.Name = "phaseAlr09Lbl";
            this.phaseAlr09Lbl.Size = new System.Drawing.Size(56, 13);
            this.phaseAlr09Lbl.TabIndex = 306;
            this.phaseAlr09Lbl.Text = "Over HD(C)";
            // 
            // p1Alr03pic
            // 
            this.p1Alr03pic.BackColor = System.Drawing.Color.White;
            this.p1Alr03pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr03pic.Location = new System.Drawing.Point(9, 63);
            this.p1Alr03pic.Name = "p1Alr03pic";
            this.p1Alr03pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr03pic.TabIndex = 304;
            this.p1Alr03pic.TabStop = false;
            // 
            // p1Alr02pic
            // 
            this.p1Alr02pic.BackColor = System.Drawing.Color.White;
            this.p1Alr02pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr02pic.Location = new System.Drawing.Point(9, 47);
            this.p1Alr02pic.Name = "p1Alr02pic";
            this.p1Alr02pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr02pic.TabIndex = 304;
            this.p1Alr02pic.TabStop = false;
            // 
            // p1Alr08pic
            // 
            this.p1Alr08pic.BackColor = System.Drawing.Color.White;
            this.p1Alr08pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr08pic.Location = new System.Drawing.Point(9, 143);
            this.p1Alr08pic.Name = "p1Alr08pic";
            this.p1Alr08pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr08pic.TabIndex = 304;
            this.p1Alr08pic.TabStop = false;
            // 
            // p1Alr01pic
            // 
            this.p1Alr01pic.BackColor = System.Drawing.SystemColors.Window;
            this.p1Alr01pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr01pic.Location = new System.Drawing.Point(9, 31);
            this.p1Alr01pic.Name = "p1Alr01pic";
            this.p1Alr01pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr01pic.TabIndex = 304;
            this.p1Alr01pic.TabStop = false;
            // 
            // phaseAlr05Lbl
            // 
            this.phaseAlr05Lbl.AutoSize = true;
            this.phaseAlr05Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr05Lbl.Location = new System.Drawing.Point(64, 97);
            this.phaseAlr05Lbl.Name = "phaseAlr05Lbl";
            this.phaseAlr05Lbl.Size = new System.Drawing.Size(70, 13);
            this.phaseAlr05Lbl.TabIndex = 99;
            this.phaseAlr05Lbl.Text = "Over current";
            // 
            // phaseAlr04Lbl
            // 
            this.phaseAlr04Lbl.AutoSize = true;
            this.phaseAlr04Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr04Lbl.Location = new System.Drawing.Point(64, 81);
            this.phaseAlr04Lbl.Name = "phaseAlr04Lbl";
            this.phaseAlr04Lbl.Size = new System.Drawing.Size(59, 13);
            this.phaseAlr04Lbl.TabIndex = 112;
            this.phaseAlr04Lbl.Text = "Over CAP/IND";
            // 
            // p1Alr04pic
            // 
            this.p1Alr04pic.BackColor = System.Drawing.Color.White;
            this.p1Alr04pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr04pic.Location = new System.Drawing.Point(9, 79);
            this.p1Alr04pic.Name = "p1Alr04pic";
            this.p1Alr04pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr04pic.TabIndex = 304;
            this.p1Alr04pic.TabStop = false;
            // 
            // p1Alr07pic
            // 
            this.p1Alr07pic.BackColor = System.Drawing.Color.White;
            this.p1Alr07pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr07pic.Location = new System.Drawing.Point(9, 127);
            this.p1Alr07pic.Name = "p1Alr07pic";
            this.p1Alr07pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr07pic.TabIndex = 304;
            this.p1Alr07pic.TabStop = false;
            // 
            // phaseAlr06Lbl
            // 
            this.phaseAlr06Lbl.AutoSize = true;
            this.phaseAlr06Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr06Lbl.Location = new System.Drawing.Point(64, 113);
            this.phaseAlr06Lbl.Name = "phaseAlr06Lbl";
            this.phaseAlr06Lbl.Size = new System.Drawing.Size(53, 13);
            this.phaseAlr06Lbl.TabIndex = 105;
            this.phaseAlr06Lbl.Text = "Under HD";
            // 
            // phaseAlr08Lbl
            // 
            this.phaseAlr08Lbl.AutoSize = true;
            this.phaseAlr08Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr08Lbl.Location = new System.Drawing.Point(64, 145);
            this.phaseAlr08Lbl.Name = "phaseAlr08Lbl";
            this.phaseAlr08Lbl.Size = new System.Drawing.Size(51, 13);
            this.phaseAlr08Lbl.TabIndex = 113;
            this.phaseAlr08Lbl.Text = "Over TH(C)";
            // 
            // p1Alr05pic
            // 
            this.p1Alr05pic.BackColor = System.Drawing.Color.White;
            this.p1Alr05pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr05pic.Location = new System.Drawing.Point(9, 95);
            this.p1Alr05pic.Name = "p1Alr05pic";
            this.p1Alr05pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr05pic.TabIndex = 304;
            this.p1Alr05pic.TabStop = false;
            // 
            // phaseAlr07Lbl
            // 
            this.phaseAlr07Lbl.AutoSize = true;
            this.phaseAlr07Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr07Lbl.Location = new System.Drawing.Point(64, 129);
            this.phaseAlr07Lbl.Name = "phaseAlr07Lbl";
            this.phaseAlr07Lbl.Size = new System.Drawing.Size(56, 13);
            this.phaseAlr07Lbl.TabIndex = 109;
            this.phaseAlr07Lbl.Text = "Over TH(V)";
            // 
            // phaseAlr02Lbl
            // 
            this.phaseAlr02Lbl.AutoSize = true;
            this.phaseAlr02Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr02Lbl.Location = new System.Drawing.Point(64, 49);
            this.phaseAlr02Lbl.Name = "phaseAlr02Lbl";
            this.phaseAlr02Lbl.Size = new System.Drawing.Size(71, 13);
            this.phaseAlr02Lbl.TabIndex = 104;
            this.phaseAlr02Lbl.Text = "Undervoltage";
            // 
            // p1Alr06pic
            // 
            this.p1Alr06pic.BackColor = System.Drawing.Color.White;
            this.p1Alr06pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p1Alr06pic.Location = new System.Drawing.Point(9, 111);
            this.p1Alr06pic.Name = "p1Alr06pic";
            this.p1Alr06pic.Size = new System.Drawing.Size(16, 16);
            this.p1Alr06pic.TabIndex = 304;
            this.p1Alr06pic.TabStop = false;
            // 
            // phaseAlr03Lbl
            // 
            this.phaseAlr03Lbl.AutoSize = true;
            this.phaseAlr03Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.phaseAlr03Lbl.Location = new System.Drawing.Point(64, 65);
            this.phaseAlr03Lbl.Name = "phaseAlr03Lbl";
            this.phaseAlr03Lbl.Size = new System.Drawing.Size(54, 13);
            this.phaseAlr03Lbl.TabIndex = 108;
            this.phaseAlr03Lbl.Text = "Under CAP";
            // 
            // groupBoxGlobalAlarms
            // 
            this.groupBoxGlobalAlarms.Controls.Add(this.globalAlr08Lbl);
            this.groupBoxGlobalAlarms.Controls.Add(this.gAlr08pic);
            this.groupBoxGlobalAlarms.Controls.Add(this.globalAlr04Lbl);
            this.groupBoxGlobalAlarms.Controls.Add(this.gAlr04pic);
            this.groupBoxGlobalAlarms.Controls.Add(this.globalAlr05Lbl);
            this.groupBoxGlobalAlarms.Controls.Add(this.gAlr05pic);
            this.groupBoxGlobalAlarms.Location = new System.Drawing.Point(6, 226);
            this.groupBoxGlobalAlarms.Name = "groupBoxGlobalAlarms";
            this.groupBoxGlobalAlarms.Size = new System.Drawing.Size(154, 195);
            this.groupBoxGlobalAlarms.TabIndex = 309;
            this.groupBoxGlobalAlarms.TabStop = false;
            this.groupBoxGlobalAlarms.Text = "Global";
            // 
            // globalAlr08Lbl
            // 
            this.globalAlr08Lbl.AutoSize = true;
            this.globalAlr08Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.globalAlr08Lbl.Location = new System.Drawing.Point(27, 65);
            this.globalAlr08Lbl.Name = "globalAlr08Lbl";
            this.globalAlr08Lbl.Size = new System.Drawing.Size(106, 13);
            this.globalAlr08Lbl.TabIndex = 340;
            this.globalAlr08Lbl.Text = "Connection Error Ph";
            // 
            // gAlr08pic
            // 
            this.gAlr08pic.BackColor = System.Drawing.Color.White;
            this.gAlr08pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gAlr08pic.Location = new System.Drawing.Point(6, 63);
            this.gAlr08pic.Name = "gAlr08pic";
            this.gAlr08pic.Size = new System.Drawing.Size(16, 16);
            this.gAlr08pic.TabIndex = 348;
            this.gAlr08pic.TabStop = false;
            // 
            // globalAlr04Lbl
            // 
            this.globalAlr04Lbl.AutoSize = true;
            this.globalAlr04Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.globalAlr04Lbl.Location = new System.Drawing.Point(27, 33);
            this.globalAlr04Lbl.Name = "globalAlr04Lbl";
            this.globalAlr04Lbl.Size = new System.Drawing.Size(95, 13);
            this.globalAlr04Lbl.TabIndex = 339;
            this.globalAlr04Lbl.Text = "Under Compensate";
            // 
            // gAlr04pic
            // 
            this.gAlr04pic.BackColor = System.Drawing.Color.White;
            this.gAlr04pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gAlr04pic.Location = new System.Drawing.Point(6, 31);
            this.gAlr04pic.Name = "gAlr04pic";
            this.gAlr04pic.Size = new System.Drawing.Size(16, 16);
            this.gAlr04pic.TabIndex = 342;
            this.gAlr04pic.TabStop = false;
            // 
            // globalAlr05Lbl
            // 
            this.globalAlr05Lbl.AutoSize = true;
            this.globalAlr05Lbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.globalAlr05Lbl.Location = new System.Drawing.Point(27, 49);
            this.globalAlr05Lbl.Name = "globalAlr05Lbl";
            this.globalAlr05Lbl.Size = new System.Drawing.Size(106, 13);
            this.globalAlr05Lbl.TabIndex = 334;
            this.globalAlr05Lbl.Text = "Over compensating";
            // 
            // gAlr05pic
            // 
            this.gAlr05pic.BackColor = System.Drawing.Color.White;
            this.gAlr05pic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gAlr05pic.Location = new System.Drawing.Point(6, 47);
            this.gAlr05pic.Name = "gAlr05pic";
            this.gAlr05pic.Size = new System.Drawing.Size(16, 16);
            this.gAlr05pic.TabIndex = 344;
            this.gAlr05pic.TabStop = false;
            // 
            // splitContainerLayer3
            // 
            this.splitContainerLayer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer3.IsSplitterFixed = true;
            this.splitContainerLayer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer3.Name = "splitContainerLayer3";
            this.splitContainerLayer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer3.Panel1
            // 
            this.splitContainerLayer3.Panel1.Controls.Add(this.labelStatisticsReportInfo5);
            this.splitContainerLayer3.Panel1.Controls.Add(this.linkLabelCreateReport1);
            // 
            // splitContainerLayer3.Panel2
            // 
            this.splitContainerLayer3.Panel2.Controls.Add(this.splitContainerLayer4);
            this.splitContainerLayer3.Size = new System.Drawing.Size(804, 430);
            this.splitContainerLayer3.SplitterDistance = 57;
            this.splitContainerLayer3.TabIndex = 0;
            // 
            // labelStatisticsReportInfo5
            // 
            this.labelStatisticsReportInfo5.AutoSize = true;
            this.labelStatisticsReportInfo5.Location = new System.Drawing.Point(5, 36);
            this.labelStatisticsReportInfo5.Name = "labelStatisticsReportInfo5";
            this.labelStatisticsReportInfo5.Size = new System.Drawing.Size(213, 13);
            this.labelStatisticsReportInfo5.TabIndex = 7;
            this.labelStatisticsReportInfo5.Text = "Setting duration the report doesnot take into account the arming of alarm. So a s" +
    "tart date befor the arming creates bogus alarms.";
            // 
            // linkLabelCreateReport1
            // 
            this.linkLabelCreateReport1.AutoSize = true;
            this.linkLabelCreateReport1.LinkColor = System.Drawing.Color.Black;
            this.linkLabelCreateReport1.Location = new System.Drawing.Point(5, 12);
            this.linkLabelCreateReport1.Name = "linkLabelCreateReport1";
            this.linkLabelCreateReport1.Size = new System.Drawing.Size(72, 13);
            this.linkLabelCreateReport1.TabIndex = 6;
            this.linkLabelCreateReport1.TabStop = true;
            this.linkLabelCreateReport1.Text = "Create a Report from a range";
            this.linkLabelCreateReport1.Click += new System.EventHandler(this.linkLabelCreateReport1_Click);
            // 
            // splitContainerLayer4
            // 
            this.splitContainerLayer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer4.IsSplitterFixed = true;
            this.splitContainerLayer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer4.Name = "splitContainerLayer4";
            this.splitContainerLayer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer4.Panel1
            // 
            this.splitContainerLayer4.Panel1.Controls.Add(this.splitContainerLayer5);
            // 
            // splitContainerLayer4.Panel2
            // 
            this.splitContainerLayer4.Panel2.Controls.Add(this.splitContainerLayer6);
            this.splitContainerLayer4.Size = new System.Drawing.Size(804, 369);
            this.splitContainerLayer4.SplitterDistance = 61;
            this.splitContainerLayer4.TabIndex = 0;
            // 
            // splitContainerLayer5
            // 
            this.splitContainerLayer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer5.IsSplitterFixed = true;
            this.splitContainerLayer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer5.Name = "splitContainerLayer5";
            // 
            // splitContainerLayer5.Panel1
            // 
            this.splitContainerLayer5.Panel1.Controls.Add(this.panelGlobalAlarms);
            this.splitContainerLayer5.Panel1.Controls.Add(this.panelPhaseAlarms);
            // 
            // splitContainerLayer5.Panel2
            // 
            this.splitContainerLayer5.Panel2.Controls.Add(this.radioButtonPhaseAlarms);
            this.splitContainerLayer5.Panel2.Controls.Add(this.radioButtonGlobalAlarms);
            this.splitContainerLayer5.Size = new System.Drawing.Size(804, 61);
            this.splitContainerLayer5.SplitterDistance = 612;
            this.splitContainerLayer5.TabIndex = 0;
            // 
            // panelGlobalAlarms
            // 
            this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalOverCompensation);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxPhaseVoltageConnectionError);
            this.panelGlobalAlarms.Controls.Add(this.checkBoxTotalUnderCompensation);
            this.panelGlobalAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGlobalAlarms.Location = new System.Drawing.Point(0, 0);
            this.panelGlobalAlarms.Name = "panelGlobalAlarms";
            this.panelGlobalAlarms.Size = new System.Drawing.Size(612, 61);
            this.panelGlobalAlarms.TabIndex = 10;
            // 
            // checkBoxTotalOverCompensation
            // 
            this.checkBoxTotalOverCompensation.AutoSize = true;
            this.checkBoxTotalOverCompensation.Checked = true;
            this.checkBoxTotalOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTotalOverCompensation.Location = new System.Drawing.Point(8, 20);
            this.checkBoxTotalOverCompensation.Name = "checkBoxTotalOverCompensation";
            this.checkBoxTotalOverCompensation.Size = new System.Drawing.Size(153, 17);
            this.checkBoxTotalOverCompensation.TabIndex = 25;
            this.checkBoxTotalOverCompensation.Text = "Over Compens. Reduction";
            this.checkBoxTotalOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxPhaseVoltageConnectionError
            // 
            this.checkBoxPhaseVoltageConnectionError.AutoSize = true;
            this.checkBoxPhaseVoltageConnectionError.Checked = true;
            this.checkBoxPhaseVoltageConnectionError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPhaseVoltageConnectionError.Location = new System.Drawing.Point(343, 21);
            this.checkBoxPhaseVoltageConnectionError.Name = "checkBoxPhaseVoltageConnectionError";
            this.checkBoxPhaseVoltageConnectionError.Size = new System.Drawing.Size(126, 17);
            this.checkBoxPhaseVoltageConnectionError.TabIndex = 29;
            this.checkBoxPhaseVoltageConnectionError.Text = "Connection Error Ph";
            this.checkBoxPhaseVoltageConnectionError.UseVisualStyleBackColor = true;
            this.checkBoxPhaseVoltageConnectionError.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxTotalUnderCompensation
            // 
            this.checkBoxTotalUnderCompensation.AutoSize = true;
            this.checkBoxTotalUnderCompensation.Checked = true;
            this.checkBoxTotalUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTotalUnderCompensation.Location = new System.Drawing.Point(167, 20);
            this.checkBoxTotalUnderCompensation.Name = "checkBoxTotalUnderCompensation";
            this.checkBoxTotalUnderCompensation.Size = new System.Drawing.Size(170, 17);
            this.checkBoxTotalUnderCompensation.TabIndex = 26;
            this.checkBoxTotalUnderCompensation.Text = "Under Compens. Reduction";
            this.checkBoxTotalUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxTotalUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // panelPhaseAlarms
            // 
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverHDC);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverTHDC);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverHDV);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverTHDV);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxMissingPhase);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxUnderCompensation);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverCompensation);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverCurrent);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxUnderVoltage);
            this.panelPhaseAlarms.Controls.Add(this.checkBoxOverVoltage);
            this.panelPhaseAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhaseAlarms.Location = new System.Drawing.Point(0, 0);
            this.panelPhaseAlarms.Name = "panelPhaseAlarms";
            this.panelPhaseAlarms.Size = new System.Drawing.Size(612, 61);
            this.panelPhaseAlarms.TabIndex = 9;
            // 
            // checkBoxOverHDC
            // 
            this.checkBoxOverHDC.AutoSize = true;
            this.checkBoxOverHDC.Checked = true;
            this.checkBoxOverHDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverHDC.Location = new System.Drawing.Point(286, 30);
            this.checkBoxOverHDC.Name = "checkBoxOverHDC";
            this.checkBoxOverHDC.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDC.TabIndex = 29;
            this.checkBoxOverHDC.Text = "Missing Phase";
            this.checkBoxOverHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverHDC.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDC
            // 
            this.checkBoxOverTHDC.AutoSize = true;
            this.checkBoxOverTHDC.Checked = true;
            this.checkBoxOverTHDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverTHDC.Location = new System.Drawing.Point(202, 30);
            this.checkBoxOverTHDC.Name = "checkBoxOverTHDC";
            this.checkBoxOverTHDC.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDC.TabIndex = 28;
            this.checkBoxOverTHDC.Text = "Over HD(C)";
            this.checkBoxOverTHDC.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDC.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverHDV
            // 
            this.checkBoxOverHDV.AutoSize = true;
            this.checkBoxOverHDV.Checked = true;
            this.checkBoxOverHDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverHDV.Location = new System.Drawing.Point(105, 30);
            this.checkBoxOverHDV.Name = "checkBoxOverHDV";
            this.checkBoxOverHDV.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverHDV.TabIndex = 27;
            this.checkBoxOverHDV.Text = "Over TH(C)";
            this.checkBoxOverHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverHDV.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverTHDV
            // 
            this.checkBoxOverTHDV.AutoSize = true;
            this.checkBoxOverTHDV.Checked = true;
            this.checkBoxOverTHDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverTHDV.Location = new System.Drawing.Point(8, 30);
            this.checkBoxOverTHDV.Name = "checkBoxOverTHDV";
            this.checkBoxOverTHDV.Size = new System.Drawing.Size(78, 17);
            this.checkBoxOverTHDV.TabIndex = 26;
            this.checkBoxOverTHDV.Text = "Over TH(V)";
            this.checkBoxOverTHDV.UseVisualStyleBackColor = true;
            this.checkBoxOverTHDV.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxMissingPhase
            // 
            this.checkBoxMissingPhase.AutoSize = true;
            this.checkBoxMissingPhase.Checked = true;
            this.checkBoxMissingPhase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMissingPhase.Location = new System.Drawing.Point(-160, 25);
            this.checkBoxMissingPhase.Name = "checkBoxMissingPhase";
            this.checkBoxMissingPhase.Size = new System.Drawing.Size(72, 17);
            this.checkBoxMissingPhase.TabIndex = 25;
            this.checkBoxMissingPhase.Text = "Under HD";
            this.checkBoxMissingPhase.UseVisualStyleBackColor = true;
            // 
            // checkBoxUnderCompensation
            // 
            this.checkBoxUnderCompensation.AutoSize = true;
            this.checkBoxUnderCompensation.Checked = true;
            this.checkBoxUnderCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnderCompensation.Location = new System.Drawing.Point(406, 9);
            this.checkBoxUnderCompensation.Name = "checkBoxUnderCompensation";
            this.checkBoxUnderCompensation.Size = new System.Drawing.Size(132, 17);
            this.checkBoxUnderCompensation.TabIndex = 24;
            this.checkBoxUnderCompensation.Text = "Under Compensation";
            this.checkBoxUnderCompensation.UseVisualStyleBackColor = true;
            this.checkBoxUnderCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverCompensation
            // 
            this.checkBoxOverCompensation.AutoSize = true;
            this.checkBoxOverCompensation.Checked = true;
            this.checkBoxOverCompensation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverCompensation.Location = new System.Drawing.Point(286, 7);
            this.checkBoxOverCompensation.Name = "checkBoxOverCompensation";
            this.checkBoxOverCompensation.Size = new System.Drawing.Size(120, 17);
            this.checkBoxOverCompensation.TabIndex = 23;
            this.checkBoxOverCompensation.Text = "Over Compensation";
            this.checkBoxOverCompensation.UseVisualStyleBackColor = true;
            this.checkBoxOverCompensation.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverCurrent
            // 
            this.checkBoxOverCurrent.AutoSize = true;
            this.checkBoxOverCurrent.Checked = true;
            this.checkBoxOverCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverCurrent.Location = new System.Drawing.Point(202, 7);
            this.checkBoxOverCurrent.Name = "checkBoxOverCurrent";
            this.checkBoxOverCurrent.Size = new System.Drawing.Size(71, 17);
            this.checkBoxOverCurrent.TabIndex = 22;
            this.checkBoxOverCurrent.Text = "Over current";
            this.checkBoxOverCurrent.UseVisualStyleBackColor = true;
            this.checkBoxOverCurrent.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxUnderVoltage
            // 
            this.checkBoxUnderVoltage.AutoSize = true;
            this.checkBoxUnderVoltage.Checked = true;
            this.checkBoxUnderVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUnderVoltage.Location = new System.Drawing.Point(105, 7);
            this.checkBoxUnderVoltage.Name = "checkBoxUnderVoltage";
            this.checkBoxUnderVoltage.Size = new System.Drawing.Size(91, 17);
            this.checkBoxUnderVoltage.TabIndex = 21;
            this.checkBoxUnderVoltage.Text = "Undervoltage";
            this.checkBoxUnderVoltage.UseVisualStyleBackColor = true;
            this.checkBoxUnderVoltage.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // checkBoxOverVoltage
            // 
            this.checkBoxOverVoltage.AutoSize = true;
            this.checkBoxOverVoltage.Checked = true;
            this.checkBoxOverVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOverVoltage.Location = new System.Drawing.Point(8, 7);
            this.checkBoxOverVoltage.Name = "checkBoxOverVoltage";
            this.checkBoxOverVoltage.Size = new System.Drawing.Size(79, 17);
            this.checkBoxOverVoltage.TabIndex = 20;
            this.checkBoxOverVoltage.Text = "Overvoltage";
            this.checkBoxOverVoltage.UseVisualStyleBackColor = true;
            this.checkBoxOverVoltage.CheckedChanged += new System.EventHandler(this.checkBoxChangeAlarm_CheckedChanged);
            // 
            // radioButtonPhaseAlarms
            // 
            this.radioButtonPhaseAlarms.AutoSize = true;
            this.radioButtonPhaseAlarms.Dock = System.Windows.Forms.DockStyle.Right;
            this.radioButtonPhaseAlarms.Location = new System.Drawing.Point(9, 0);
            this.radioButtonPhaseAlarms.Name = "radioButtonPhaseAlarms";
            this.radioButtonPhaseAlarms.Size = new System.Drawing.Size(84, 61);
            this.radioButtonPhaseAlarms.TabIndex = 15;
            this.radioButtonPhaseAlarms.Text = "Phase";
            this.radioButtonPhaseAlarms.UseVisualStyleBackColor = true;
            this.radioButtonPhaseAlarms.CheckedChanged += new System.EventHandler(this.radioButtonPhaseAlarms_CheckedChanged);
            // 
            // radioButtonGlobalAlarms
            // 
            this.radioButtonGlobalAlarms.AutoSize = true;
            this.radioButtonGlobalAlarms.Dock = System.Windows.Forms.DockStyle.Right;
            this.radioButtonGlobalAlarms.Location = new System.Drawing.Point(93, 0);
            this.radioButtonGlobalAlarms.Name = "radioButtonGlobalAlarms";
            this.radioButtonGlobalAlarms.Size = new System.Drawing.Size(95, 61);
            this.radioButtonGlobalAlarms.TabIndex = 14;
            this.radioButtonGlobalAlarms.Text = "Global";
            this.radioButtonGlobalAlarms.UseVisualStyleBackColor = true;
            this.radioButtonGlobalAlarms.CheckedChanged += new System.EventHandler(this.radioButtonGlobalAlarms_CheckedChanged);
            // 
            // splitContainerLayer6
            // 
            this.splitContainerLayer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer6.Name = "splitContainerLayer6";
            // 
            // splitContainerLayer6.Panel1
            // 
            this.splitContainerLayer6.Panel1.Controls.Add(this.dataGridViewAlarms);
            // 
            // splitContainerLayer6.Panel2
            // 
            this.splitContainerLayer6.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerLayer6.Size = new System.Drawing.Size(804, 304);
            this.splitContainerLayer6.SplitterDistance = 329;
            this.splitContainerLayer6.TabIndex = 0;
            // 
            // dataGridViewAlarms
            // 
            this.dataGridViewAlarms.AllowUserToAddRows = false;
            this.dataGridViewAlarms.AllowUserToDeleteRows = false;
            this.dataGridViewAlarms.AllowUserToResizeRows = false;
            this.dataGridViewAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAlarmDate,
            this.ColumnPhase,
            this.ColumnAlarmType,
            this.ColumnAlarmIndex});
            this.dataGridViewAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAlarms.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAlarms.MultiSelect = false;
            this.dataGridViewAlarms.Name = "dataGridViewAlarms";
            this.dataGridViewAlarms.ReadOnly = true;
            this.dataGridViewAlarms.RowHeadersVisible = false;
            this.dataGridViewAlarms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAlarms.Size = new System.Drawing.Size(329, 304);
            this.dataGridViewAlarms.TabIndex = 16;
            this.dataGridViewAlarms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarms_CellDoubleClick);
            // 
            // ColumnAlarmDate
            // 
            this.ColumnAlarmDate.HeaderText = "Alarm date";
            this.ColumnAlarmDate.Name = "ColumnAlarmDate";
            this.ColumnAlarmDate.ReadOnly = true;
            this.ColumnAlarmDate.Width = 120;
            // 
            // ColumnPhase
            // 
            this.ColumnPhase.HeaderText = "Phase";
            this.ColumnPhase.Name = "ColumnPhase";
            this.ColumnPhase.ReadOnly = true;
            this.ColumnPhase.Width = 50;
            // 
            // ColumnAlarmType
            // 
            this.ColumnAlarmType.HeaderText = "Alarm type";
            this.ColumnAlarmType.Name = "ColumnAlarmType";
            this.ColumnAlarmType.ReadOnly = true;
            this.ColumnAlarmType.Width = 138;
            // 
            // ColumnAlarmIndex
            // 
            this.ColumnAlarmIndex.HeaderText = "Alarm index";
            this.ColumnAlarmIndex.Name = "ColumnAlarmIndex";
            this.ColumnAlarmIndex.ReadOnly = true;
            this.ColumnAlarmIndex.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewAlarmDetails);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelReportInfoAlarmDetail);
            this.splitContainer1.Size = new System.Drawing.Size(471, 304);
            this.splitContainer1.SplitterDistance = 275;
            this.splitContainer1.TabIndex = 17;
            // 
            // dataGridViewAlarmDetails
            // 
            this.dataGridViewAlarmDetails.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAlarmDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlarmDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAlarmDetails.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAlarmDetails.Name = "dataGridViewAlarmDetails";
            this.dataGridViewAlarmDetails.RowHeadersVisible = false;
            this.dataGridViewAlarmDetails.Size = new System.Drawing.Size(471, 275);
            this.dataGridViewAlarmDetails.TabIndex = 16;
            // 
            // labelReportInfoAlarmDetail
            // 
            this.labelReportInfoAlarmDetail.AutoSize = true;
            this.labelReportInfoAlarmDetail.Location = new System.Drawing.Point(3, 6);
            this.labelReportInfoAlarmDetail.Name = "labelReportInfoAlarmDetail";
            this.labelReportInfoAlarmDetail.Size = new System.Drawing.Size(35, 13);
            this.labelReportInfoAlarmDetail.TabIndex = 0;
            this.labelReportInfoAlarmDetail.Text = "_";
            // 
            // timerScreenRefresh
            // 
            this.timerScreenRefresh.Interval = 10000;
            this.timerScreenRefresh.Tick += new System.EventHandler(this.timerScreenRefresh_Tick);
            // 
            // FormAlarmViewerEA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 500);
            this.Controls.Add(this.splitContainerLayer1);
            this.Name = "FormAlarmViewerEA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alarms Viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAlarmViewerEA_FormClosed);
            this.splitContainerLayer1.Panel1.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.PerformLayout();
            this.splitContainerLayer1.Panel2.ResumeLayout(false);
            this.splitContainerLayer1.ResumeLayout(false);
            this.splitContainerLayer2.Panel1.ResumeLayout(false);
            this.splitContainerLayer2.Panel2.ResumeLayout(false);
            this.splitContainerLayer2.ResumeLayout(false);
            this.groupBoxActualAlarms.ResumeLayout(false);
            this.groupBoxPhaseAlarms.ResumeLayout(false);
            this.groupBoxPhaseAlarms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr10pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr10pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr10pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr09pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr03pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr02pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr08pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr01pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr04pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr07pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr05pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p3Alr06pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr09pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr03pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr02pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr08pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr01pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr04pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr07pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr05pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2Alr06pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr09pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr03pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr02pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr08pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr01pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr04pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr07pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr05pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p1Alr06pic)).EndInit();
            this.groupBoxGlobalAlarms.ResumeLayout(false);
            this.groupBoxGlobalAlarms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr08pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr04pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gAlr05pic)).EndInit();
            this.splitContainerLayer3.Panel1.ResumeLayout(false);
            this.splitContainerLayer3.Panel1.PerformLayout();
            this.splitContainerLayer3.Panel2.ResumeLayout(false);
            this.splitContainerLayer3.ResumeLayout(false);
            this.splitContainerLayer4.Panel1.ResumeLayout(false);
            this.splitContainerLayer4.Panel2.ResumeLayout(false);
            this.splitContainerLayer4.ResumeLayout(false);
            this.splitContainerLayer5.Panel1.ResumeLayout(false);
            this.splitContainerLayer5.Panel2.ResumeLayout(false);
            this.splitContainerLayer5.Panel2.PerformLayout();
            this.splitContainerLayer5.ResumeLayout(false);
            this.panelGlobalAlarms.ResumeLayout(false);
            this.panelGlobalAlarms.PerformLayout();
            this.panelPhaseAlarms.ResumeLayout(false);
            this.panelPhaseAlarms.PerformLayout();
            this.splitContainerLayer6.Panel1.ResumeLayout(false);
            this.splitContainerLayer6.Panel2.ResumeLayout(false);
            this.splitContainerLayer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmDetails)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Designer Generated Code

        private SplitContainer splitContainerLayer1;
        private Label labelAlarms;
        private SplitContainer splitContainerLayer2;
        private GroupBox groupBoxGlobalAlarms;
        private Label globalAlr08Lbl;
        private PictureBox gAlr08pic;
        private Label globalAlr04Lbl;
        private PictureBox gAlr04pic;
        private Label globalAlr05Lbl;
        private PictureBox gAlr05pic;
        private GroupBox groupBoxPhaseAlarms;
        private Label label124;
        private Label label123;
        private Label label122;
        private PictureBox p3Alr10pic;
        private PictureBox p2Alr10pic;
        private PictureBox p1Alr10pic;
        private Label phaseAlr10Lbl;
        private PictureBox p3Alr09pic;
        private PictureBox p3Alr03pic;
        private PictureBox p3Alr02pic;
        private PictureBox p3Alr08pic;
        private PictureBox p3Alr01pic;
        private PictureBox p3Alr04pic;
        private PictureBox p3Alr07pic;
        private PictureBox p3Alr05pic;
        private PictureBox p3Alr06pic;
        private PictureBox p2Alr09pic;
        private PictureBox p2Alr03pic;
        private PictureBox p2Alr02pic;
        private PictureBox p2Alr08pic;
        private PictureBox p2Alr01pic;
        private PictureBox p2Alr04pic;
        private PictureBox p2Alr07pic;
        private PictureBox p2Alr05pic;
        private PictureBox p2Alr06pic;
        private PictureBox p1Alr09pic;
        private Label phaseAlr01Lbl;
        private Label phaseAlr09Lbl;
        private PictureBox p1Alr03pic;
        private PictureBox p1Alr02pic;
        private PictureBox p1Alr08pic;
        private PictureBox p1Alr01pic;
        private Label phaseAlr05Lbl;
        private Label phaseAlr04Lbl;
        private PictureBox p1Alr04pic;
        private PictureBox p1Alr07pic;
        private Label phaseAlr06Lbl;
        private Label phaseAlr08Lbl;
        private PictureBox p1Alr05pic;
        private Label phaseAlr07Lbl;
        private Label phaseAlr02Lbl;
        private PictureBox p1Alr06pic;
        private Label phaseAlr03Lbl;
        private SplitContainer splitContainerLayer3;
        private LinkLabel linkLabelCreateReport1;
        private SplitContainer splitContainerLayer4;
        private SplitContainer splitContainerLayer5;
        public RadioButton radioButtonPhaseAlarms;
        public RadioButton radioButtonGlobalAlarms;
        private Panel panelGlobalAlarms;
        public CheckBox checkBoxTotalOverCompensation;
        public CheckBox checkBoxPhaseVoltageConnectionError;
        public CheckBox checkBoxTotalUnderCompensation;
        private Panel panelPhaseAlarms;
        public CheckBox checkBoxOverHDC;
        public CheckBox checkBoxOverTHDC;
        public CheckBox checkBoxOverHDV;
        public CheckBox checkBoxOverTHDV;
        public CheckBox checkBoxMissingPhase;
        public CheckBox checkBoxUnderCompensation;
        public CheckBox checkBoxOverCompensation;
        public CheckBox checkBoxOverCurrent;
        public CheckBox checkBoxUnderVoltage;
        public CheckBox checkBoxOverVoltage;
        private SplitContainer splitContainerLayer6;
        public DataGridView dataGridViewAlarms;
        private DataGridViewTextBoxColumn ColumnAlarmDate;
        private DataGridViewTextBoxColumn ColumnPhase;
        private DataGridViewTextBoxColumn ColumnAlarmType;
        private DataGridViewTextBoxColumn ColumnAlarmIndex;
        public DataGridView dataGridViewAlarmDetails;
        private Label labelStatisticsReportInfo5;
        private Timer timerScreenRefresh;
        private GroupBox groupBoxActualAlarms;
        private SplitContainer splitContainer1;
        public Label labelReportInfoAlarmDetail;
        #region Constructor
        /// <summary>
        /// Holds the 30 phase indicator boxes in the order set up in the constructor. It is null
        /// until the constructor has run, so no tick may happen before then.
        /// </summary>
        private PictureBox[] pbPhaseList;
        /// <summary>
        /// Entry j is driven by bit j of the global arming mask and of the global alarm type. Entry
        /// 0 is gAlr04pic, entry 1 is gAlr05pic and entry 2 is gAlr08pic.
        /// </summary>
        private PictureBox[] pbGlobalList;

        /// <summary>
        /// Opens the alarm viewer of the EA device d on the database file of the current year. The
        /// live boxes are refreshed by the timer only when that file exists.
        /// </summary>
        public FormAlarmViewerEA(int d)
        {
            // Must run before SetText, because SetText writes into the controls created here.
            InitializeComponent();
            SetText();
            _deviceId = d;
            // The lookup uses the calendar year when the form opens. A form left open past New
            // Year keeps reading the earlier year's file.
            RecordDeviceDatabaseFile r = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId, DateTime.Now.Year);
            if (r != null)
            {
                dbDevice = new DatabaseDeviceEA(r);
                RecordDeviceDetail1 rdd = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(d);
                if (rdd != null)
                {
                    // Replaces the localized title that SetText has just set, so the device
                    // description wins whenever it exists.
                    this.Text = rdd.Description;
                }
            }
            _wDateTime = new WrapperDateTime();

            // Phase-major, in the order of the alarm bits (AlarmFinder): index (phase - 1) * 10 + bit.
            pbPhaseList = new PictureBox[] {
                p1Alr01pic, p1Alr02pic, p1Alr03pic, p1Alr04pic, p1Alr05pic, p1Alr06pic, p1Alr07pic, p1Alr08pic, p1Alr09pic, p1Alr10pic,
                p2Alr01pic, p2Alr02pic, p2Alr03pic, p2Alr04pic, p2Alr05pic, p2Alr06pic, p2Alr07pic, p2Alr08pic, p2Alr09pic, p2Alr10pic,
                p3Alr01pic, p3Alr02pic, p3Alr03pic, p3Alr04pic, p3Alr05pic, p3Alr06pic, p3Alr07pic, p3Alr08pic, p3Alr09pic, p3Alr10pic };
            // The order matters: the tick handler pairs position j with global alarm bit j, so
            // reordering this array moves indicators to other bits.
            pbGlobalList = new PictureBox[] { gAlr04pic, gAlr05pic, gAlr08pic };

            // The operations object receives both check box arrays by position. Reordering either
            // array changes which check box it pairs with each filter slot.
            _operationAlarmDGV = new OperationsFormStatisticsEAAlarmDataGridViews(this, dbDevice,
                new CheckBox[] { checkBoxOverVoltage, checkBoxUnderVoltage, checkBoxOverCurrent, checkBoxOverCompensation,
                                 checkBoxUnderCompensation, checkBoxMissingPhase, checkBoxOverTHDV, checkBoxOverHDV,
                                 checkBoxOverTHDC, checkBoxOverHDC },
                new CheckBox[] { checkBoxTotalOverCompensation, checkBoxTotalUnderCompensation, checkBoxPhaseVoltageConnectionError });

            // The tick handler reads dbDevice's tables without checking for null, so the timer may
            // only start when a database was found.
            if (dbDevice != null)
            {
                timerScreenRefresh.Start();
            }
        }
        #endregion Constructor

        #region Private functions
        /// <summary>
        /// Splits the alarm grid width evenly: three shares with an offset of 1 in phase view, two
        /// shares with an offset of 2 otherwise. Every column gets the same width, including the
        /// hidden index column.
        /// </summary>
        private void Init_dataGridViewAlarms()
        {
            float columnNum = 2;
            int offset = 2;
            if (radioButtonPhaseAlarms.Checked == true)
            {
                columnNum = 3;
                offset = 1;
            }
            // Float division, then truncation. For example, with a width of 329 in phase view: 329
            // / 3 = 109.67, which becomes 109, and subtracting the offset of 1 gives 108 per
            // column.
            int columnWidth = (int)(dataGridViewAlarms.Size.Width / columnNum);
            foreach (DataGridViewColumn col in dataGridViewAlarms.Columns)
            {
                col.Width = columnWidth - offset;
            }
        }

        /// <summary>
        /// Divides the detail grid width by the number of visible columns and gives that width to
        /// every column, hidden ones too. Example: width 471 with 4 visible columns gives 117.75,
        /// truncated to 117, minus 1 gives 116.
        /// </summary>
        private void Init_dataGridViewAlarmDetails()
        {
            float columnNum = 0;
            foreach (DataGridViewColumn col in dataGridViewAlarmDetails.Columns)
            {
                if (col.Visible == true)
                {
                    columnNum++;
                }
            }
            // The radio handlers clear all detail columns, so a count of zero is normal. In that
            // case the method returns instead of dividing by zero.
            if (columnNum == 0)
            {
                return;
            }
            int columnWidth = (int)(dataGridViewAlarmDetails.Size.Width / columnNum);
            foreach (DataGridViewColumn col in dataGridViewAlarmDetails.Columns)
            {
                col.Width = columnWidth - 1;
            }
        }
        #endregion Private functions

        #region Windows Events Handlers

        /// <summary>
        /// Runs both when this radio becomes checked and when it becomes unchecked. A single switch
        /// therefore runs this handler and the global one, and only the one whose radio is now
        /// checked refills the grid.
        /// </summary>
        private void radioButtonPhaseAlarms_CheckedChanged(object d, EventArgs e)
        {
            Init_dataGridViewAlarms();

            ColumnPhase.Visible = true;
            // Removes rows and detail columns left over from the other alarm class, so the detail
            // pane is empty until the next double-click.
            dataGridViewAlarms.Rows.Clear();
            dataGridViewAlarmDetails.Rows.Clear();
            dataGridViewAlarmDetails.Columns.Clear();
            labelReportInfoAlarmDetail.Text = "";
            if (radioButtonPhaseAlarms.Checked == true)
            {
                panelPhaseAlarms.Visible = true;
                panelGlobalAlarms.Visible = false;

                _operationAlarmDGV.SetPhaseAlarmsCheckBoxes();
                _operationAlarmDGV.FillDataGridViewAlarms();
            }
            else
            {
                panelPhaseAlarms.Visible = false;
                panelGlobalAlarms.Visible = true;
            }
        }

        /// <summary>
        /// Mirrors the phase handler but hides the Phase column, because the global alarm rows
        /// carry no phase.
        /// </summary>
        private void radioButtonGlobalAlarms_CheckedChanged(object d, EventArgs e)
        {
            Init_dataGridViewAlarms();
            ColumnPhase.Visible = false;
            dataGridViewAlarms.Rows.Clear();
            dataGridViewAlarmDetails.Rows.Clear();
            dataGridViewAlarmDetails.Columns.Clear();
            labelReportInfoAlarmDetail.Text = "";
            if (radioButtonGlobalAlarms.Checked == true)
            {
                panelGlobalAlarms.Visible = true;
                panelPhaseAlarms.Visible = false;

                _operationAlarmDGV.SetGlobalAlarmsCheckBoxes();
                _operationAlarmDGV.FillDataGridViewAlarms();
            }
            else
            {
                panelGlobalAlarms.Visible = false;
                panelPhaseAlarms.Visible = true;
            }
        }

        /// <summary>
        /// Sets Start equal to End before showing the dialog. A dialog closed without a valid range
        /// then leaves Start &gt;= End, and the early return keeps the previously loaded alarms.
        /// </summary>
        private void linkLabelCreateReport1_Click(object d, EventArgs e)
        {
            _wDateTime.Start = _wDateTime.End = DateTime.Now;
            FormStatisticsReportSelection3 frm = new FormStatisticsReportSelection3(_wDateTime);
            frm.ShowDialog();

            if (_wDateTime.Start >= _wDateTime.End)
            {
                return;
            }

            // The order is required: FillAlarms loads the range, then FillDataGridViewAlarms shows
            // it through the current filters.
            _operationAlarmDGV.FillAlarms(_wDateTime.Start, _wDateTime.End);
            _operationAlarmDGV.FillDataGridViewAlarms();

            // Enables both filter panels once a range has been loaded.
            panelGlobalAlarms.Enabled = true;
            panelPhaseAlarms.Enabled = true;

            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
            this.Refresh();
        }

        /// <summary>
        /// Shared by the filter check boxes that have a CheckedChanged handler attached. Toggling
        /// any of them refills the alarm grid through the operations object.
        /// </summary>
        private void checkBoxChangeAlarm_CheckedChanged(object d, EventArgs e)
        {
            _operationAlarmDGV.FillDataGridViewAlarms();
        }

        /// <summary>
        /// Does nothing unless exactly one row is selected. MultiSelect is off, so the selection
        /// holds either one row or none.
        /// </summary>
        private void dataGridViewAlarms_CellDoubleClick(object d, DataGridViewCellEventArgs e)
        {
            if (dataGridViewAlarms.SelectedRows.Count != 1)
            {
                return;
            }

            Init_dataGridViewAlarmDetails();

            labelReportInfoAlarmDetail.Text = "";
            if (radioButtonPhaseAlarms.Checked == true)
            {
                // Cells are read by column name. The hidden ColumnAlarmIndex still holds its
                // value, and the Phase value is passed only in phase view.
                _operationAlarmDGV.FillDataGridViewPhaseAlarmDetails(dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(),
                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnPhase"].Value.ToString(), dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
            }
            else if (radioButtonGlobalAlarms.Checked == true)
            {
                _operationAlarmDGV.FillDataGridViewGlobalAlarmDetails(dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmDate"].Value.ToString(),
                    dataGridViewAlarms.SelectedRows[0].Cells["ColumnAlarmIndex"].Value.ToString());
            }
            // Widths are recomputed after the fill because the detail fill may have added columns.
            Init_dataGridViewAlarms();
            Init_dataGridViewAlarmDetails();
        }

        /// <summary>
        /// Runs every 10 s (Interval 10000). If the device has no alarm definition record, it
        /// returns and leaves every box as it was.
        /// </summary>
        private void timerScreenRefresh_Tick(object d, EventArgs e)
        {
            int i, j;
            RecordAlarmDefinitionEA alarmDefinition = dbDevice.tableAlarmDefinition.GetLastRecord();
            if (alarmDefinition == null)
                return;

            // In the first branch every box is first reset from the armed mask, then phases with
            // an active record are repainted from that record.
            List<IRecordPhaseAlarms> phaseAlarmsList = dbDevice.tablePhaseAlarms.GetActiveRecords();
            if (phaseAlarmsList != null && phaseAlarmsList.Count != 0)
            {
                for (j = 0; j < 30; j++)
                {
                    // Bit j % 10 of the arming mask drives box j. For example, j = 23 tests bit 3,
                    // 2^3 = 8, which decides p3Alr04pic; bit 9 is 512.
                    bool armed = (alarmDefinition.PhaseAlarms & (short)Math.Pow(2, j % 10)) != 0;
                    pbPhaseList[j].Image = armed ? Resources.greentick : null;
                    pbPhaseList[j].Enabled = armed;
                }
                // Each active record repaints only its own phase's ten boxes. For example,
                // PhaseOrder 2 with bit 4 gives index 14, which is p2Alr05pic: a cross when that
                // alarm bit is set, a green tick when it is armed but clear, and empty and
                // disabled when it is not armed.
                foreach (IRecordPhaseAlarms tmp in phaseAlarmsList)
                {

                    RecordPhaseAlarmsEA phaseAlarms = (RecordPhaseAlarmsEA)tmp;
                    for (i = 0; i < 10; i++)
                    {
                        if ((alarmDefinition.PhaseAlarms & (short)Math.Pow(2,i)) == 0)
                        {
                            pbPhaseList[(phaseAlarms.PhaseOrder - 1)*10 + i].Image = null;
                            pbPhaseList[(phaseAlarms.PhaseOrder - 1) * 10 + i].Enabled = false;
                        }
                        else
                        {
                            if ((phaseAlarms.AlarmType & (short)Math.Pow(2, i)) != 0)
                            {
                                pbPhaseList[(phaseAlarms.PhaseOrder - 1) * 10 + i].Image = Resources.xtick;
                                pbPhaseList[(phaseAlarms.PhaseOrder - 1) * 10 + i].Enabled = true;
                            }
                            else
                            {
                                pbPhaseList[(phaseAlarms.PhaseOrder - 1) * 10 + i].Image = Resources.greentick;
                                pbPhaseList[(phaseAlarms.PhaseOrder - 1) * 10 + i].Enabled = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no active phase records, every armed alarm shows a green tick on all three
                // phases, and every unarmed one is blanked and disabled.
                for (i = 0; i < 10; i++)
                {
                    if ((alarmDefinition.PhaseAlarms & (short)Math.Pow(2, i)) == 0)
                    {
                        for (j = 0; j < 3; j++)
                        {
                            pbPhaseList[j * 10 + i].Image = null;
                            pbPhaseList[j * 10 + i].Enabled = false;
                        }
                    }
                    else
                    {
                        for (j = 0; j < 3; j++)
                        {
                            pbPhaseList[j * 10 + i].Image = Resources.greentick;
                            pbPhaseList[j * 10 + i].Enabled = true;
                        }
                    }
                }
            }
            // Only the latest global record counts. It shows crosses only when its Active value is
            // 1; with no record or an inactive one, armed boxes show green ticks.
            IRecordGlobalAlarms globalAlarms = dbDevice.tableGlobalAlarms.GetLastRecord();
            for (j = 0; j < 3; j++)
            {
                if ((alarmDefinition.GlobalAlarms & (short)Math.Pow(2, j)) == 0)
                {
                    pbGlobalList[j].Image = null;
                    pbGlobalList[j].Enabled = false;
                }
                else if(globalAlarms != null)
                {
                    if (globalAlarms.Active == 1)
                    {
                        if ((globalAlarms.AlarmType & (short)Math.Pow(2, j)) != 0)
                        {
                            pbGlobalList[j].Image = Resources.xtick;
                            pbGlobalList[j].Enabled = true;
                        }
                        else
                        {
                            pbGlobalList[j].Image = Resources.greentick;
                            pbGlobalList[j].Enabled = true;
                        }
                    }
                    else
                    {
                        pbGlobalList[j].Image = Resources.greentick;
                        pbGlobalList[j].Enabled = true;
                    }
                }
                else
                {
                    pbGlobalList[j].Image = Resources.greentick;
                    pbGlobalList[j].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stops the timer when the window closes, so no further tick runs against the closed
        /// form's controls.
        /// </summary>
        private void FormAlarmViewerEA_FormClosed(object d, FormClosedEventArgs e)
        {
            timerScreenRefresh.Stop();
        }
        #endregion Windows Events Handlers
        #region Language
        /// <summary>
        /// Replaces control texts with Language lookups keyed by their English strings. The
        /// constructor may later overwrite the window title with the device description.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Alarm Viewer");
            this.labelAlarms.Text = Language.getInstance().GetString("ALARMS");

            this.groupBoxActualAlarms.Text = Language.getInstance().GetString("Actual alarms");
            this.groupBoxPhaseAlarms.Text = Language.getInstance().GetString("Phase");
            this.phaseAlr01Lbl.Text = Language.getInstance().GetString("Overvoltage");
            this.phaseAlr02Lbl.Text = Language.getInstance().GetString("Undervoltage");
            this.phaseAlr03Lbl.Text = Language.getInstance().GetString("Under CAP");
            this.phaseAlr04Lbl.Text = Language.getInstance().GetString("Over CAP/IND");
            this.phaseAlr05Lbl.Text = Language.getInstance().GetString("Over current");
            this.phaseAlr06Lbl.Text = Language.getInstance().GetString("Under HD");
            this.phaseAlr07Lbl.Text = Language.getInstance().GetString("Over TH(V)");
            this.phaseAlr08Lbl.Text = Language.getInstance().GetString("Over TH(C)");
            this.phaseAlr09Lbl.Text = Language.getInstance().GetString("Over HD(C)");
            this.phaseAlr10Lbl.Text = Language.getInstance().GetString("Missing Phase");
            this.groupBoxGlobalAlarms.Text = Language.getInstance().GetString("Global");
            this.globalAlr04Lbl.Text = Language.getInstance().GetString("Under Compensate");
            this.globalAlr05Lbl.Text = Language.getInstance().GetString("Over compensating");
            this.globalAlr08Lbl.Text = Language.getInstance().GetString("Connection Error Ph");

            this.linkLabelCreateReport1.Text = Language.getInstance().GetString("Create a Report from a range");
            this.labelStatisticsReportInfo5.Text = Language.getInstance().GetString("Setting duration the report doesnot take into account the arming of alarm. So a start date befor the arming creates bogus alarms.");

            this.radioButtonPhaseAlarms.Text = Language.getInstance().GetString("Phase");
            this.radioButtonGlobalAlarms.Text = Language.getInstance().GetString("Global");

            this.checkBoxTotalOverCompensation.Text = Language.getInstance().GetString("Under Compensate");
            this.checkBoxTotalUnderCompensation.Text = Language.getInstance().GetString("Over compensating");
            this.checkBoxPhaseVoltageConnectionError.Text = Language.getInstance().GetString("Connection Error Ph");

            this.checkBoxOverVoltage.Text = Language.getInstance().GetString("Overvoltage");
            this.checkBoxUnderVoltage.Text = Language.getInstance().GetString("Undervoltage");
            this.checkBoxOverCurrent.Text = Language.getInstance().GetString("Under CAP");
            this.checkBoxOverCompensation.Text = Language.getInstance().GetString("Over CAP/IND");
            this.checkBoxUnderCompensation.Text = Language.getInstance().GetString("Over current");
            this.checkBoxOverTHDV.Text = Language.getInstance().GetString("Over TH(V)");
            this.checkBoxOverHDV.Text = Language.getInstance().GetString("Over TH(C)");
            this.checkBoxOverTHDC.Text = Language.getInstance().GetString("Over HD(C)");
            this.checkBoxOverHDC.Text = Language.getInstance().GetString("Missing Phase");

            this.ColumnAlarmDate.HeaderText = Language.getInstance().GetString("Alarm date");
            this.ColumnPhase.HeaderText = Language.getInstance().GetString("Phase");
            this.ColumnAlarmType.HeaderText = Language.getInstance().GetString("Alarm type");
        }


        #endregion Language
    }
}
