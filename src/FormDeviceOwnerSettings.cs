/*
 * Lets the user move device ownership between two computers. The same host list is shown twice,
 * side by side: a left grid (Hosts1) and a right grid (Hosts2), each with a device grid below it.
 * Selecting a host loads that host's devices into the device grid on the same side. The arrow
 * buttons call TransferOwnership from the selected host on one side to the selected host on the
 * other, either with no device id or with the selected device's id. After each attempt the host
 * grids are reloaded and their selections restored. A successful transfer sets _flagChange, and
 * closing the form then triggers a MainController refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	/// <summary>
	/// オーナー所有デバイス設定画面
	/// </summary>
	public class FormDeviceOwnerSettings : Form
	{
		/// <summary>
		/// Dispose releases this container only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Left host grid; its selected row is the source for the "&gt;" buttons and the
		/// destination for the "&lt;" buttons.
		/// </summary>
		private DataGridView dataGridViewHosts1;
		private DataGridView dataGridViewDevices1;
		private GroupBox groupBoxHosts1;
		private GroupBox groupBoxDevices1;
		private SplitContainer splitContainer2;
		private SplitContainer splitContainer3;
		private SplitContainer splitContainer4;
		private SplitContainer splitContainer1;
		private Label labelInfo1;
		private Label labelInfo2;
		private Button buttonClose;

		private SplitContainer splitContainer5;
		private SplitContainer splitContainer6;
		private SplitContainer splitContainer7;
		/// <summary>
		/// Hidden column that holds the host record id; the handlers find it by name and int.Parse
		/// its text.
		/// </summary>
		private DataGridViewTextBoxColumn ColumnRecordId1;
		private DataGridViewTextBoxColumn ColumnMac1;
		private DataGridViewTextBoxColumn ColumnHostName1;
		private GroupBox groupBoxHosts2;
		private DataGridView dataGridViewHosts2;
		private DataGridViewTextBoxColumn ColumnRecordId2;
		private DataGridViewTextBoxColumn ColumnMac2;
		private DataGridViewTextBoxColumn ColumnHostName2;
		private GroupBox groupBoxDevices2;
		private DataGridView dataGridViewDevices2;
		private SplitContainer splitContainer8;
		/// <summary>
		/// The button pair in splitContainer9.Panel1 transfers without a device id; the pair in
		/// Panel2 passes the id of the selected device.
		/// </summary>
		private Button buttonLShift1;
		private Button buttonRShift1;
		private DataGridViewTextBoxColumn ColumnDeviceId1;
		private DataGridViewTextBoxColumn ColumnDeviceDescription1;
		private DataGridViewTextBoxColumn ColumnDeviceId2;
		private DataGridViewTextBoxColumn ColumnDeviceDescription2;
		private SplitContainer splitContainer9;
		private Button buttonLShift2;
		private Button buttonRShift2;

		/// <summary>
		/// Supplies the device description text that fills the description column of both device
		/// grids.
		/// </summary>
		private Utility _utility;
		/// <summary>
		/// Becomes true after any TransferOwnership call that returns without throwing, and is
		/// never reset; FormClosed reads it.
		/// </summary>
		private bool _flagChange;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormDeviceOwnerSettings()
		{
			// Must run first, because SetText and InitAppearance write to the controls it creates.
			InitializeComponent();

			// The designer leaves header and group box texts null, so they are filled in here from
			// the language resources.
			SetText();

			InitAppearance();

			// _utility must exist before the grids are filled: filling may select a row, and
			// SelectionChanged calls FindFullDescriptionDevice on it.
			_utility = new Utility();

			// On this first call no row is selected yet, so there is no selection to restore.
			FillDataGridViewHosts();

			// Lets the form's KeyPress handler see Esc even while a grid or button has focus.
			KeyPreview = true;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool d)
		{
			if (d && components != null)
			{
				components.Dispose();
			}

			base.Dispose(d);
		}

		#region InitializeComponent
		/// <summary>
		/// required method I created the designer - it is possible to lose the contents of this method using the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridViewHosts1 = new System.Windows.Forms.DataGridView();
			this.ColumnRecordId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMac1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnHostName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewDevices1 = new System.Windows.Forms.DataGridView();
			this.ColumnDeviceId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnDeviceDescription1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxHosts1 = new System.Windows.Forms.GroupBox();
			this.groupBoxDevices1 = new System.Windows.Forms.GroupBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.splitContainer8 = new System.Windows.Forms.SplitContainer();
			this.splitContainer9 = new System.Windows.Forms.SplitContainer();
			this.buttonRShift1 = new System.Windows.Forms.Button();
			this.buttonLShift1 = new System.Windows.Forms.Button();
			this.buttonLShift2 = new System.Windows.Forms.Button();
			this.buttonRShift2 = new System.Windows.Forms.Button();
			this.splitContainer7 = new System.Windows.Forms.SplitContainer();
			this.groupBoxHosts2 = new System.Windows.Forms.GroupBox();
			this.dataGridViewHosts2 = new System.Windows.Forms.DataGridView();
			this.ColumnRecordId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMac2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnHostName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxDevices2 = new System.Windows.Forms.GroupBox();
			this.dataGridViewDevices2 = new System.Windows.Forms.DataGridView();
			this.ColumnDeviceId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnDeviceDescription2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.buttonClose = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelInfo2 = new System.Windows.Forms.Label();
			this.labelInfo1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHosts1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices1)).BeginInit();
			this.groupBoxHosts1.SuspendLayout();
			this.groupBoxDevices1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			this.splitContainer8.Panel2.SuspendLayout();
			this.splitContainer8.SuspendLayout();
			this.splitContainer9.Panel1.SuspendLayout();
			this.splitContainer9.Panel2.SuspendLayout();
			this.splitContainer9.SuspendLayout();
			this.splitContainer7.Panel1.SuspendLayout();
			this.splitContainer7.Panel2.SuspendLayout();
			this.splitContainer7.SuspendLayout();
			this.groupBoxHosts2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHosts2)).BeginInit();
			this.groupBoxDevices2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices2)).BeginInit();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewHosts1
			// 
			this.dataGridViewHosts1.AllowUserToAddRows = false;
			this.dataGridViewHosts1.AllowUserToDeleteRows = false;
			this.dataGridViewHosts1.AllowUserToOrderColumns = true;
			this.dataGridViewHosts1.AllowUserToResizeColumns = false;
			this.dataGridViewHosts1.AllowUserToResizeRows = false;
			this.dataGridViewHosts1.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewHosts1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewHosts1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRecordId1,
            this.ColumnMac1,
            this.ColumnHostName1});
			this.dataGridViewHosts1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewHosts1.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewHosts1.MultiSelect = false;
			this.dataGridViewHosts1.Name = "dataGridViewHosts1";
			this.dataGridViewHosts1.ReadOnly = true;
			this.dataGridViewHosts1.RowHeadersVisible = false;
			this.dataGridViewHosts1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewHosts1.ShowCellToolTips = false;
			this.dataGridViewHosts1.Size = new System.Drawing.Size(373, 203);
			this.dataGridViewHosts1.TabIndex = 0;
			this.dataGridViewHosts1.SelectionChanged += new System.EventHandler(this.dataGridViewHosts1_SelectionChanged);
			// 
			// ColumnRecordId1
			// 
			this.ColumnRecordId1.HeaderText = null;
			this.ColumnRecordId1.Name = "ColumnRecordId1";
			this.ColumnRecordId1.ReadOnly = true;
			this.ColumnRecordId1.Visible = false;
			// 
			// ColumnMac1
			// 
			this.ColumnMac1.HeaderText = null;
			this.ColumnMac1.Name = "ColumnMac1";
			this.ColumnMac1.ReadOnly = true;
			this.ColumnMac1.Width = 150;
			// 
			// ColumnHostName1
			// 
			this.ColumnHostName1.HeaderText = null;
			this.ColumnHostName1.Name = "ColumnHostName1";
			this.ColumnHostName1.ReadOnly = true;
			this.ColumnHostName1.Width = 150;
			// 
			// dataGridViewDevices1
			// 
			this.dataGridViewDevices1.AllowUserToAddRows = false;
			this.dataGridViewDevices1.AllowUserToDeleteRows = false;
			this.dataGridViewDevices1.AllowUserToOrderColumns = true;
			this.dataGridViewDevices1.AllowUserToResizeColumns = false;
			this.dataGridViewDevices1.AllowUserToResizeRows = false;
			this.dataGridViewDevices1.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewDevices1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewDevices1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDeviceId1,
            this.ColumnDeviceDescription1});
			this.dataGridViewDevices1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewDevices1.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewDevices1.MultiSelect = false;
			this.dataGridViewDevices1.Name = "dataGridViewDevices1";
			this.dataGridViewDevices1.ReadOnly = true;
			this.dataGridViewDevices1.RowHeadersVisible = false;
			this.dataGridViewDevices1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewDevices1.ShowCellToolTips = false;
			this.dataGridViewDevices1.Size = new System.Drawing.Size(373, 139);
			this.dataGridViewDevices1.TabIndex = 1;
			// 
			// ColumnDeviceId1
			// 
			this.ColumnDeviceId1.HeaderText = null;
			this.ColumnDeviceId1.Name = "ColumnDeviceId1";
			this.ColumnDeviceId1.ReadOnly = true;
			this.ColumnDeviceId1.Visible = false;
			// 
			// ColumnDeviceDescription1
			// 
			this.ColumnDeviceDescription1.HeaderText = null;
			this.ColumnDeviceDescription1.Name = "ColumnDeviceDescription1";
			this.ColumnDeviceDescription1.ReadOnly = true;
			this.ColumnDeviceDescription1.Width = 400;
			// 
			// groupBoxHosts1
			// 
			this.groupBoxHosts1.Controls.Add(this.dataGridViewHosts1);
			this.groupBoxHosts1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxHosts1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxHosts1.Name = "groupBoxHosts1";
			this.groupBoxHosts1.Size = new System.Drawing.Size(379, 222);
			this.groupBoxHosts1.TabIndex = 2;
			this.groupBoxHosts1.TabStop = false;
			this.groupBoxHosts1.Text = null;
			// 
			// groupBoxDevices1
			// 
			this.groupBoxDevices1.Controls.Add(this.dataGridViewDevices1);
			this.groupBoxDevices1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDevices1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxDevices1.Name = "groupBoxDevices1";
			this.groupBoxDevices1.Size = new System.Drawing.Size(379, 158);
			this.groupBoxDevices1.TabIndex = 3;
			this.groupBoxDevices1.TabStop = false;
			this.groupBoxDevices1.Text = null;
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
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer5);
			this.splitContainer2.Size = new System.Drawing.Size(817, 431);
			this.splitContainer2.SplitterDistance = 384;
			this.splitContainer2.TabIndex = 4;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.splitContainer6);
			this.splitContainer3.Size = new System.Drawing.Size(817, 384);
			this.splitContainer3.SplitterDistance = 379;
			this.splitContainer3.TabIndex = 0;
			// 
			// splitContainer4
			// 
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.Location = new System.Drawing.Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.groupBoxHosts1);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.groupBoxDevices1);
			this.splitContainer4.Size = new System.Drawing.Size(379, 384);
			this.splitContainer4.SplitterDistance = 222;
			this.splitContainer4.TabIndex = 3;
			// 
			// splitContainer6
			// 
			this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer6.IsSplitterFixed = true;
			this.splitContainer6.Location = new System.Drawing.Point(0, 0);
			this.splitContainer6.Name = "splitContainer6";
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.splitContainer8);
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
			this.splitContainer6.Size = new System.Drawing.Size(434, 384);
			this.splitContainer6.SplitterDistance = 54;
			this.splitContainer6.TabIndex = 0;
			// 
			// splitContainer8
			// 
			this.splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer8.IsSplitterFixed = true;
			this.splitContainer8.Location = new System.Drawing.Point(0, 0);
			this.splitContainer8.Name = "splitContainer8";
			this.splitContainer8.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer8.Panel2
			// 
			this.splitContainer8.Panel2.Controls.Add(this.splitContainer9);
			this.splitContainer8.Size = new System.Drawing.Size(54, 384);
			this.splitContainer8.SplitterDistance = 63;
			this.splitContainer8.TabIndex = 0;
			// 
			// splitContainer9
			// 
			this.splitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer9.Location = new System.Drawing.Point(0, 0);
			this.splitContainer9.Name = "splitContainer9";
			this.splitContainer9.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer9.Panel1
			// 
			this.splitContainer9.Panel1.Controls.Add(this.buttonRShift1);
			this.splitContainer9.Panel1.Controls.Add(this.buttonLShift1);
			// 
			// splitContainer9.Panel2
			// 
			this.splitContainer9.Panel2.Controls.Add(this.buttonLShift2);
			this.splitContainer9.Panel2.Controls.Add(this.buttonRShift2);
			this.splitContainer9.Size = new System.Drawing.Size(54, 317);
			this.splitContainer9.SplitterDistance = 209;
			this.splitContainer9.TabIndex = 2;
			// 
			// buttonRShift1
			// 
			this.buttonRShift1.Location = new System.Drawing.Point(3, 3);
			this.buttonRShift1.Name = "buttonRShift1";
			this.buttonRShift1.Size = new System.Drawing.Size(50, 23);
			this.buttonRShift1.TabIndex = 0;
			this.buttonRShift1.Text = ">";
			this.buttonRShift1.UseVisualStyleBackColor = true;
			this.buttonRShift1.Click += new System.EventHandler(this.buttonRShift1_Click);
			// 
			// buttonLShift1
			// 
			this.buttonLShift1.Location = new System.Drawing.Point(3, 32);
			this.buttonLShift1.Name = "buttonLShift1";
			this.buttonLShift1.Size = new System.Drawing.Size(50, 23);
			this.buttonLShift1.TabIndex = 1;
			this.buttonLShift1.Text = "<";
			this.buttonLShift1.UseVisualStyleBackColor = true;
			this.buttonLShift1.Click += new System.EventHandler(this.buttonLShift1_Click);
			// 
			// buttonLShift2
			// 
			this.buttonLShift2.Location = new System.Drawing.Point(3, 32);
			this.buttonLShift2.Name = "buttonLShift2";
			this.buttonLShift2.Size = new System.Drawing.Size(50, 23);
			this.buttonLShift2.TabIndex = 1;
			this.buttonLShift2.Text = "<";
			this.buttonLShift2.UseVisualStyleBackColor = true;
			this.buttonLShift2.Click += new System.EventHandler(this.buttonLShift2_Click);
			// 
			// buttonRShift2
			// 
			this.buttonRShift2.Location = new System.Drawing.Point(3, 3);
			this.buttonRShift2.Name = "buttonRShift2";
			this.buttonRShift2.Size = new System.Drawing.Size(50, 23);
			this.buttonRShift2.TabIndex = 0;
			this.buttonRShift2.Text = ">";
			this.buttonRShift2.UseVisualStyleBackColor = true;
			this.buttonRShift2.Click += new System.EventHandler(this.buttonRShift2_Click);
			// 
			// splitContainer7
			// 
			this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer7.IsSplitterFixed = true;
			this.splitContainer7.Location = new System.Drawing.Point(0, 0);
			this.splitContainer7.Name = "splitContainer7";
			this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer7.Panel1
			// 
			this.splitContainer7.Panel1.Controls.Add(this.groupBoxHosts2);
			// 
			// splitContainer7.Panel2
			// 
			this.splitContainer7.Panel2.Controls.Add(this.groupBoxDevices2);
			this.splitContainer7.Size = new System.Drawing.Size(376, 384);
			this.splitContainer7.SplitterDistance = 223;
			this.splitContainer7.TabIndex = 0;
			// 
			// groupBoxHosts2
			// 
			this.groupBoxHosts2.Controls.Add(this.dataGridViewHosts2);
			this.groupBoxHosts2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxHosts2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxHosts2.Name = "groupBoxHosts2";
			this.groupBoxHosts2.Size = new System.Drawing.Size(376, 223);
			this.groupBoxHosts2.TabIndex = 4;
			this.groupBoxHosts2.TabStop = false;
			this.groupBoxHosts2.Text = null;
			// 
			// dataGridViewHosts2
			// 
			this.dataGridViewHosts2.AllowUserToAddRows = false;
			this.dataGridViewHosts2.AllowUserToDeleteRows = false;
			this.dataGridViewHosts2.AllowUserToOrderColumns = true;
			this.dataGridViewHosts2.AllowUserToResizeColumns = false;
			this.dataGridViewHosts2.AllowUserToResizeRows = false;
			this.dataGridViewHosts2.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewHosts2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewHosts2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRecordId2,
            this.ColumnMac2,
            this.ColumnHostName2});
			this.dataGridViewHosts2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewHosts2.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewHosts2.MultiSelect = false;
			this.dataGridViewHosts2.Name = "dataGridViewHosts2";
			this.dataGridViewHosts2.ReadOnly = true;
			this.dataGridViewHosts2.RowHeadersVisible = false;
			this.dataGridViewHosts2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewHosts2.ShowCellToolTips = false;
			this.dataGridViewHosts2.Size = new System.Drawing.Size(370, 204);
			this.dataGridViewHosts2.TabIndex = 0;
			this.dataGridViewHosts2.SelectionChanged += new System.EventHandler(this.dataGridViewHosts2_SelectionChanged);
			// 
			// ColumnRecordId2
			// 
			this.ColumnRecordId2.HeaderText = null;
			this.ColumnRecordId2.Name = "ColumnRecordId2";
			this.ColumnRecordId2.ReadOnly = true;
			this.ColumnRecordId2.Visible = false;
			// 
			// ColumnMac2
			// 
			this.ColumnMac2.HeaderText = null;
			this.ColumnMac2.Name = "ColumnMac2";
			this.ColumnMac2.ReadOnly = true;
			this.ColumnMac2.Width = 150;
			// 
			// ColumnHostName2
			// 
			this.ColumnHostName2.HeaderText = null;
			this.ColumnHostName2.Name = "ColumnHostName2";
			this.ColumnHostName2.ReadOnly = true;
			this.ColumnHostName2.Width = 150;
			// 
			// groupBoxDevices2
			// 
			this.groupBoxDevices2.Controls.Add(this.dataGridViewDevices2);
			this.groupBoxDevices2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDevices2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxDevices2.Name = "groupBoxDevices2";
			this.groupBoxDevices2.Size = new System.Drawing.Size(376, 157);
			this.groupBoxDevices2.TabIndex = 5;
			this.groupBoxDevices2.TabStop = false;
			this.groupBoxDevices2.Text = null;
			// 
			// dataGridViewDevices2
			// 
			this.dataGridViewDevices2.AllowUserToAddRows = false;
			this.dataGridViewDevices2.AllowUserToDeleteRows = false;
			this.dataGridViewDevices2.AllowUserToOrderColumns = true;
			this.dataGridViewDevices2.AllowUserToResizeColumns = false;
			this.dataGridViewDevices2.AllowUserToResizeRows = false;
			this.dataGridViewDevices2.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewDevices2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewDevices2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDeviceId2,
            this.ColumnDeviceDescription2});
			this.dataGridViewDevices2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewDevices2.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewDevices2.MultiSelect = false;
			this.dataGridViewDevices2.Name = "dataGridViewDevices2";
			this.dataGridViewDevices2.ReadOnly = true;
			this.dataGridViewDevices2.RowHeadersVisible = false;
			this.dataGridViewDevices2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewDevices2.ShowCellToolTips = false;
			this.dataGridViewDevices2.Size = new System.Drawing.Size(370, 138);
			this.dataGridViewDevices2.TabIndex = 1;
			// 
			// ColumnDeviceId2
			// 
			this.ColumnDeviceId2.HeaderText = null;
			this.ColumnDeviceId2.Name = "ColumnDeviceId2";
			this.ColumnDeviceId2.ReadOnly = true;
			this.ColumnDeviceId2.Visible = false;
			// 
			// ColumnDeviceDescription2
			// 
			this.ColumnDeviceDescription2.HeaderText = null;
			this.ColumnDeviceDescription2.Name = "ColumnDeviceDescription2";
			this.ColumnDeviceDescription2.ReadOnly = true;
			this.ColumnDeviceDescription2.Width = 400;
			// 
			// splitContainer5
			// 
			this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer5.IsSplitterFixed = true;
			this.splitContainer5.Location = new System.Drawing.Point(0, 0);
			this.splitContainer5.Name = "splitContainer5";
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.buttonClose);
			this.splitContainer5.Size = new System.Drawing.Size(817, 43);
			this.splitContainer5.SplitterDistance = 707;
			this.splitContainer5.TabIndex = 1;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(19, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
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
			this.splitContainer1.Panel1.Controls.Add(this.labelInfo2);
			this.splitContainer1.Panel1.Controls.Add(this.labelInfo1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(817, 480);
			this.splitContainer1.SplitterDistance = 48;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 5;
			// 
			// labelInfo2
			// 
			this.labelInfo2.AutoSize = true;
			this.labelInfo2.Location = new System.Drawing.Point(13, 28);
			this.labelInfo2.Name = "labelInfo2";
			this.labelInfo2.Size = new System.Drawing.Size(513, 15);
			this.labelInfo2.TabIndex = 1;
			this.labelInfo2.Text = "※コンピュータ間入れ替え後、サーバ部Timetracking再起動で所属変更は完了いたします。";
			// 
			// labelInfo1
			// 
			this.labelInfo1.AutoSize = true;
			this.labelInfo1.Location = new System.Drawing.Point(13, 9);
			this.labelInfo1.Name = "labelInfo1";
			this.labelInfo1.Size = new System.Drawing.Size(461, 15);
			this.labelInfo1.TabIndex = 0;
			this.labelInfo1.Text = "・ドラック&ドロップ、またはボタンでデバイスの所属を変更できます。デバイスの変更はコンピュータ行でのみ可能です。";
			// 
			// FormDeviceOwnerSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(817, 480);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormDeviceOwnerSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormDeviceOwnerSettings";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDeviceOwnerSettings_FormClosed);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormDeviceOwnerSettings_KeyPress);
			this.Resize += new System.EventHandler(this.FormDeviceOwnerSettings_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHosts1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices1)).EndInit();
			this.groupBoxHosts1.ResumeLayout(false);
			this.groupBoxDevices1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			this.splitContainer4.ResumeLayout(false);
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			this.splitContainer6.ResumeLayout(false);
			this.splitContainer8.Panel2.ResumeLayout(false);
			this.splitContainer8.ResumeLayout(false);
			this.splitContainer9.Panel1.ResumeLayout(false);
			this.splitContainer9.Panel2.ResumeLayout(false);
			this.splitContainer9.ResumeLayout(false);
			this.splitContainer7.Panel1.ResumeLayout(false);
			this.splitContainer7.Panel2.ResumeLayout(false);
			this.splitContainer7.ResumeLayout(false);
			this.groupBoxHosts2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHosts2)).EndInit();
			this.groupBoxDevices2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices2)).EndInit();
			this.splitContainer5.Panel2.ResumeLayout(false);
			this.splitContainer5.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion InitializeComponent

		/// <summary>
		/// Close
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Resize Window
		/// </summary>
		private void FormDeviceOwnerSettings_Resize(object sender, EventArgs e)
		{
			// While minimized, column widths are not recomputed, so the widths from the last
			// visible size are kept.
			if (WindowState == FormWindowState.Minimized)
			{
				return;
			}

			if (WindowState == FormWindowState.Maximized)
			{
				InitAppearance();
				return;
			}

			InitAppearance();
		}

		/// <summary>
		/// Init Appearance
		/// </summary>
		private void InitAppearance()
		{
			// A host grid has almost the same width as the device grid below it, so one width
			// drives all columns on that side. For example, a width of 373 gives 363 for the
			// description column and 363 / 2 = 181 each for MAC and host name.
			int widthDev1 = dataGridViewDevices1.Width - 10;
			int widthDev2 = dataGridViewDevices2.Width - 10;

			ColumnDeviceDescription1.Width = widthDev1;
			ColumnDeviceDescription2.Width = widthDev2;

			ColumnMac1.Width = widthDev1 / 2;
			ColumnMac2.Width = widthDev2 / 2;

			ColumnHostName1.Width = widthDev1 / 2;
			ColumnHostName2.Width = widthDev2 / 2;
		}

		/// <summary>
		/// Fill DataGridView Hosts
		/// </summary>
		private void FillDataGridViewHosts()
		{
			// -1 marks "nothing to restore".
			int selIndex1 = -1;
			int selIndex2 = -1;
			
			// The selection is saved only when both grids have a selected row; if only one side
			// has a selection, neither side is restored.
			if (dataGridViewHosts1.SelectedRows.Count == 1 &&
				dataGridViewHosts2.SelectedRows.Count == 1)
			{
				// 複数選択不可
				selIndex1 = dataGridViewHosts1.SelectedRows[0].Index;
				selIndex2 = dataGridViewHosts2.SelectedRows[0].Index;
			}

			// Clearing the rows empties the selection, which fires SelectionChanged; the handlers
			// return early while no row is selected.
			dataGridViewHosts1.Rows.Clear();
			dataGridViewHosts2.Rows.Clear();

			// Both grids get the same records in the same order. Restoring by row index only lands
			// on the same host if GetAllRecords returns the hosts in the same order as on the
			// previous call.
			List<RecordHost> recordHosts = DatabaseDeviceMaster.getInstance().tableHost.GetAllRecords();
			foreach (RecordHost recordHost in recordHosts)
			{
				DataGridViewRow row1 = new DataGridViewRow();
				row1.CreateCells(dataGridViewHosts1);
				// Cell indexes follow the column order RecordId, Mac, HostName.
				row1.Cells[0].Value = recordHost.RecordId;
				row1.Cells[1].Value = recordHost.Mac;
				row1.Cells[2].Value = recordHost.MachineName;
				dataGridViewHosts1.Rows.Add(row1);

				DataGridViewRow row2 = new DataGridViewRow();
				row2.CreateCells(dataGridViewHosts2);
				row2.Cells[0].Value = recordHost.RecordId;
				row2.Cells[1].Value = recordHost.Mac;
				row2.Cells[2].Value = recordHost.MachineName;
				dataGridViewHosts2.Rows.Add(row2);
			}

			if (selIndex1 != -1 && selIndex2 != -1)
			{
				// restore
				dataGridViewHosts1.ClearSelection();
				dataGridViewHosts2.ClearSelection();
				// Setting Selected fires SelectionChanged, which reloads both device grids, so
				// they show the ownership as it stands after a transfer.
				dataGridViewHosts1.Rows[selIndex1].Selected = true;
				dataGridViewHosts2.Rows[selIndex2].Selected = true;
			}
		}

		/// <summary>
		/// Hosts1 SelectionChanged
		/// </summary>
		private void dataGridViewHosts1_SelectionChanged(object sender, EventArgs e)
		{
			// Ignores the moments when no row is selected, such as while the rows are cleared; the
			// device grid keeps its old rows until a new host is selected.
			if (dataGridViewHosts1.SelectedRows.Count != 1)
			{
				return;
			}

			dataGridViewDevices1.Rows.Clear();

			// The Value is turned into text and then parsed back, so the hidden cell must hold a
			// number.
			int recId = int.Parse(dataGridViewHosts1.SelectedRows[0].Cells["ColumnRecordId1"].Value.ToString());
			List<RecordHostDevice> recordHostDevices = DatabaseDeviceMaster.getInstance().tableHostDevice.GetRecords(recId);
			foreach (RecordHostDevice recordHostDevice in recordHostDevices)
			{
				DataGridViewRow row = new DataGridViewRow();
				row.CreateCells(dataGridViewDevices1);
				row.Cells[0].Value = recordHostDevice.DeviceId;
				// Each device's description is looked up separately through _utility.
				row.Cells[1].Value = _utility.FindFullDescriptionDevice(recordHostDevice.DeviceId);
				dataGridViewDevices1.Rows.Add(row);
			}
		}

		/// <summary>
		/// Mirror of the Hosts1 handler for the right-hand side; it fills dataGridViewDevices2.
		/// </summary>
		private void dataGridViewHosts2_SelectionChanged(object sender, EventArgs e)
		{
			if (dataGridViewHosts2.SelectedRows.Count != 1)
			{
				return;
			}

			dataGridViewDevices2.Rows.Clear();

			int recId = int.Parse(dataGridViewHosts2.SelectedRows[0].Cells["ColumnRecordId2"].Value.ToString());
			List<RecordHostDevice> recordHostDevices = DatabaseDeviceMaster.getInstance().tableHostDevice.GetRecords(recId);
			foreach (RecordHostDevice recordHostDevice in recordHostDevices)
			{
				DataGridViewRow row = new DataGridViewRow();
				row.CreateCells(dataGridViewDevices2);
				row.Cells[0].Value = recordHostDevice.DeviceId;
				row.Cells[1].Value = _utility.FindFullDescriptionDevice(recordHostDevice.DeviceId);
				dataGridViewDevices2.Rows.Add(row);
			}
		}

		/// <summary>
		/// RShift1
		/// </summary>
		private void buttonRShift1_Click(object sender, EventArgs e)
		{
			// Needs one selected host on each side: the left one is the source and the right one
			// is the destination.
			if (dataGridViewHosts1.SelectedRows.Count != 1 ||
				dataGridViewHosts2.SelectedRows.Count != 1)
			{
				return;
			}

			// host1
			int host1RecId = int.Parse(dataGridViewHosts1.SelectedRows[0].Cells["ColumnRecordId1"].Value.ToString());
			int host2RecId = int.Parse(dataGridViewHosts2.SelectedRows[0].Cells["ColumnRecordId2"].Value.ToString());
			// Source and destination are the same record, so the user is warned and nothing is
			// changed.
			if (host1RecId == host2RecId)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string hostName1 = dataGridViewHosts1.SelectedRows[0].Cells["ColumnHostName1"].Value.ToString();
			string hostName2 = dataGridViewHosts2.SelectedRows[0].Cells["ColumnHostName2"].Value.ToString();

			// The confirmation text gets the source host in {host1} and the destination host in
			// {host2}. Answering Yes continues; answering No stops here.
			DialogResult dialogResult = MessageBox.Show(
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.1").Replace("{host1}", hostName1).Replace("{host2}", hostName2),
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.No)
			{
				return;
			}

			try
			{
				// Calls the two-argument overload, which takes no device id.
				DatabaseDeviceMaster.getInstance().tableHostDevice.TransferOwnership(host1RecId, host2RecId);
				// Set only after the call returns; if it throws, the flag keeps its previous
				// value.
				_flagChange = true;
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.2"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title.Success"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// On failure the user sees an error box and ex.Message is logged under this
				// handler's name.
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Loggering
				Logger.getInstance().Error(-1, "buttonRShift1_Click", "SQL Error", ex.Message);
			}

			// Runs after both success and failure, so the grids are reloaded from the database
			// either way.
			FillDataGridViewHosts();
		}

		/// <summary>
		/// RShift2
		/// </summary>
		private void buttonRShift2_Click(object sender, EventArgs e)
		{
			if (dataGridViewHosts1.SelectedRows.Count != 1 ||
				dataGridViewHosts2.SelectedRows.Count != 1)
			{
				return;
			}

			// Also needs a selected device in the left device grid, since its id is passed to the
			// transfer.
			if (dataGridViewDevices1.SelectedRows.Count != 1)
			{
				return;
			}

			// host1
			int host1RecId = int.Parse(dataGridViewHosts1.SelectedRows[0].Cells["ColumnRecordId1"].Value.ToString());
			int host2RecId = int.Parse(dataGridViewHosts2.SelectedRows[0].Cells["ColumnRecordId2"].Value.ToString());
			if (host1RecId == host2RecId)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string hostName1 = dataGridViewHosts1.SelectedRows[0].Cells["ColumnHostName1"].Value.ToString();
			string hostName2 = dataGridViewHosts2.SelectedRows[0].Cells["ColumnHostName2"].Value.ToString();
			string deviceName = dataGridViewDevices1.SelectedRows[0].Cells["ColumnDeviceDescription1"].Value.ToString();

			DialogResult dialogResult = MessageBox.Show(
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.1").Replace("{host1}", hostName1).Replace("{host2}", hostName2),
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.No)
			{
				return;
			}

			// The device id is read only after the user confirms, and goes to the three-argument
			// overload.
			int deviceId = int.Parse(dataGridViewDevices1.SelectedRows[0].Cells["ColumnDeviceId1"].Value.ToString());

			try
			{
				DatabaseDeviceMaster.getInstance().tableHostDevice.TransferOwnership(host1RecId, host2RecId, deviceId);
				_flagChange = true;
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.2"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title.Success"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Loggering
				Logger.getInstance().Error(-1, "buttonRShift2_Click", "SQL Error", ex.Message);
			}

			FillDataGridViewHosts();
		}

		/// <summary>
		/// LShift1
		/// </summary>
		private void buttonLShift1_Click(object sender, EventArgs e)
		{
			if (dataGridViewHosts1.SelectedRows.Count != 1 ||
				dataGridViewHosts2.SelectedRows.Count != 1)
			{
				return;
			}

			// Here the roles are reversed: the right host is the source and the left host is the
			// destination.
			int host2RecId = int.Parse(dataGridViewHosts2.SelectedRows[0].Cells["ColumnRecordId2"].Value.ToString());
			int host1RecId = int.Parse(dataGridViewHosts1.SelectedRows[0].Cells["ColumnRecordId1"].Value.ToString());
			if (host2RecId == host1RecId)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// hostName1 is taken from the right grid, so the confirmation reads right to left,
			// matching the argument order passed to TransferOwnership.
			string hostName1 = dataGridViewHosts2.SelectedRows[0].Cells["ColumnHostName2"].Value.ToString();
			string hostName2 = dataGridViewHosts1.SelectedRows[0].Cells["ColumnHostName1"].Value.ToString();

			DialogResult dialogResult = MessageBox.Show(
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.1").Replace("{host1}", hostName1).Replace("{host2}", hostName2),
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.No)
			{
				return;
			}

			try
			{
				DatabaseDeviceMaster.getInstance().tableHostDevice.TransferOwnership(host2RecId, host1RecId);
				_flagChange = true;
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.2"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title.Success"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Loggering
				Logger.getInstance().Error(-1, "buttonLShift1_Click", "SQL Error", ex.Message);
			}

			FillDataGridViewHosts();
		}

		/// <summary>
		/// LShift2
		/// </summary>
		private void buttonLShift2_Click(object sender, EventArgs e)
		{
			if (dataGridViewHosts1.SelectedRows.Count != 1 ||
				dataGridViewHosts2.SelectedRows.Count != 1)
			{
				return;
			}

			// Needs a selected device in the right device grid; its id is what gets transferred to
			// the left host.
			if (dataGridViewDevices2.SelectedRows.Count != 1)
			{
				return;
			}

			int host2RecId = int.Parse(dataGridViewHosts2.SelectedRows[0].Cells["ColumnRecordId2"].Value.ToString());
			int host1RecId = int.Parse(dataGridViewHosts1.SelectedRows[0].Cells["ColumnRecordId1"].Value.ToString());
			if (host2RecId == host1RecId)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Warning.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string hostName1 = dataGridViewHosts2.SelectedRows[0].Cells["ColumnHostName2"].Value.ToString();
			string hostName2 = dataGridViewHosts1.SelectedRows[0].Cells["ColumnHostName1"].Value.ToString();
			string deviceName = dataGridViewDevices2.SelectedRows[0].Cells["ColumnDeviceDescription2"].Value.ToString();

			DialogResult dialogResult = MessageBox.Show(
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.1").Replace("{host1}", hostName1).Replace("{host2}", hostName2),
				Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.No)
			{
				return;
			}

			int deviceId = int.Parse(dataGridViewDevices2.SelectedRows[0].Cells["ColumnDeviceId2"].Value.ToString());

			try
			{
				// Source is the right host, destination is the left host, plus the device id from
				// dataGridViewDevices2.
				DatabaseDeviceMaster.getInstance().tableHostDevice.TransferOwnership(host2RecId, host1RecId, deviceId);
				_flagChange = true;
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.2"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Info.Title.Success"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.1"),
					Language.getInstance().GetString("Message.OwnerDeviceSettings.Alarm.Title"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Loggering
				Logger.getInstance().Error(-1, "buttonLShift2_Click", "SQL Error", ex.Message);
			}

			FillDataGridViewHosts();
		}

		/// <summary>
		/// KeyPress
		/// </summary>
		private void FormDeviceOwnerSettings_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 27 is the ASCII Escape character, so pressing Esc closes the form, just as
			// the close button does.
			if (e.KeyChar == 27)
			{
				Close();
			}
		}

		/// <summary>
		/// FormClosed
		/// </summary>
		private void FormDeviceOwnerSettings_FormClosed(object sender, FormClosedEventArgs e)
		{
			// MainController is called only when at least one transfer succeeded while the form
			// was open.
			if (_flagChange)
			{
				try
				{
					MainController.getInstance().InitControlNewYear();
				}
				catch (System.Threading.ThreadAbortException)
				{
					// On a thread abort the form is closed and the exception is rethrown, so the
					// abort still propagates.
					Close();
					throw;
				}
			}
		}

		/// <summary>
		/// SetText
		/// </summary>
		private void SetText()
		{
			// Every text is read from Language's resource manager in Language's current culture.
			Language ln = Language.getInstance();
			
			this.Text = ln.RM.GetString("Form.OwnerDeviceSettings.Title", ln.Culture);
			labelInfo1.Text = ln.RM.GetString("Form.OwnerDeviceSettings.Info.1", ln.Culture);
			labelInfo2.Text = ln.RM.GetString("Form.OwnerDeviceSettings.Info.2", ln.Culture);
			
			groupBoxHosts1.Text = ln.RM.GetString("Common.Computer", ln.Culture);
			// The MAC header is a fixed string and is not looked up in the resources.
			ColumnMac1.HeaderText = "MAC";
			ColumnHostName1.HeaderText = ln.RM.GetString("Common.MachineName", ln.Culture);
			groupBoxDevices1.Text = ln.RM.GetString("Common.OwnershipDevice", ln.Culture);
			ColumnDeviceDescription1.HeaderText = ln.RM.GetString("Common.Device.Desc", ln.Culture);
			
			groupBoxHosts2.Text = ln.RM.GetString("Common.Computer", ln.Culture);
			ColumnMac2.HeaderText = "MAC";
			ColumnHostName2.HeaderText = ln.RM.GetString("Common.MachineName", ln.Culture);
			groupBoxDevices2.Text = ln.RM.GetString("Common.OwnershipDevice", ln.Culture);
			ColumnDeviceDescription2.HeaderText = ln.RM.GetString("Common.Device.Desc", ln.Culture);

			buttonClose.Text = ln.RM.GetString("Button.Base.Close", ln.Culture);
		}
	}
}
