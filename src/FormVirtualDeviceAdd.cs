/*
 * Lets the user create or edit a virtual device, which is a named group of devices and other
 * virtual devices placed in a folder, where each member carries a show/hide status. Init loads any
 * existing record and sorts every known id either into the left list (_unselectedDeviceList) or
 * the right dictionary (_selectedDeviceList2). The shift buttons move ids between these two
 * collections and then rebuild both grids from them, so the collections, not the grid rows, hold
 * the real state. The state button in the right grid toggles one member's status. Save writes the
 * virtual device record, rebuilds its membership rows from the dictionary, and copies the chosen
 * start time and interval into each member's details record.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

	public class FormVirtualDeviceAdd : Form
	{
	    /// <summary>
	    /// True when an existing record is being edited. It selects the update branch on save and
	    /// the save button caption, and it can also become true after an insert that failed
	    /// partway.
	    /// </summary>
	    private bool _update;
	    private int _virtualDeviceId;
	    /// <summary>
	    /// Null for a new virtual device. It is also null when the requested id has no record, in
	    /// which case the form behaves as a new one.
	    /// </summary>
	    private RecordVirtualDevice _recordVirtualDevice;
        private UtilityTreeViewFolders operationsTreeView;
        private Utility _utility;
        /// <summary>
        /// Ids shown in the left grid. Between clicks, an id sits in this list or in
        /// _selectedDeviceList2, never in both.
        /// </summary>
        private List<int> _unselectedDeviceList;
        /// <summary>
        /// Member id mapped to its status. It defines the right grid and exactly the membership
        /// rows written on save.
        /// </summary>
        private Dictionary<int, DeviceStatusType> _selectedDeviceList2;

		private IContainer components;
		private Label labelFolders;
		private TreeView treeViewFolders;
		private TextBox txtBoxDescription;
		private Label lblDescription;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private GroupBox groupBoxDevices1;
		private DataGridView dataGridViewDeviceList1;
		private GroupBox groupBoxSelectedDevices;
		private DataGridView dataGridViewDeviceList2;
		private Button buttonLShift2;
		private Button buttonRShift2;
		private DataGridViewTextBoxColumn ColumnDeviceId1;
		private DataGridViewTextBoxColumn ColumnDeviceDescription1;
		private Button buttonSave;
        private DataGridViewTextBoxColumn ColumnDeviceId2;
        private DataGridViewTextBoxColumn ColumnDeviceDescription2;
        private DataGridViewButtonColumn ColumnType2;
        private GroupBox groupBox3;
        private MaskedTextBox maskedTextBoxInterval;
        private Label labelMin;
        private Label lblInterval;
        private DateTimePicker dateTimePickerStartTime;
        private Label lblStartTime;
        private Label labelInfo;

        /// <summary>
        /// New virtual device: every device and virtual device starts on the unselected side.
        /// </summary>
        public FormVirtualDeviceAdd()
        {
            Init(0);
        }

        /// <summary>
        /// Edit the virtual device virtualDeviceId: description, folder and members come from the
        /// master database, start time and interval from the first member's connection details.
        /// </summary>
        public FormVirtualDeviceAdd(int virtualDeviceId)
        {
            Init(virtualDeviceId);
        }

        /// <summary>
        /// The order matters here: InitializeComponent must run before any control is touched, the
        /// two collections must be filled before the grids, and _update must be set before SetText
        /// chooses the button caption.
        /// </summary>
        private void Init(int virtualDeviceId)
        {
            InitializeComponent();
            _virtualDeviceId = virtualDeviceId;
            _utility = new Utility();
            operationsTreeView = new UtilityTreeViewFolders(treeViewFolders);
            _selectedDeviceList2 = new Dictionary<int, DeviceStatusType>();
            _unselectedDeviceList = new List<int>();
            if (virtualDeviceId != 0)
                _recordVirtualDevice = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(virtualDeviceId);
            // A nonzero id that returns no record leaves _update false, so saving inserts a new
            // virtual device.
            _update = _recordVirtualDevice != null;

            if (_update)
            {
                txtBoxDescription.Text = _recordVirtualDevice.Description;
                operationsTreeView.SetSelectedRecord(_recordVirtualDevice.FolderId);
                // The stored behavior integers are cast straight to DeviceStatusType.
                foreach (var i in DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.GetDeviceIdBehaviorList(virtualDeviceId))
                    _selectedDeviceList2.Add(i.Key, (DeviceStatusType)i.Value);
                // Start time and interval are taken from the first member, in dictionary order,
                // that has a details record. If no member has one, the picker keeps its default
                // and the interval box stays "0".
                foreach (var i in _selectedDeviceList2)
                {
                    var rec = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(i.Key);
                    if (rec != null)
                    {
                        dateTimePickerStartTime.Value = rec.NextAccess;
                        maskedTextBoxInterval.Text = rec.Interval.ToString();
                        break;
                    }
                }
            }

            List<RecordDeviceDetail1> devices = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetAllRecords();
            if (devices != null)
                foreach (var d in devices)
                    if (!_selectedDeviceList2.ContainsKey(d.DeviceId)) _unselectedDeviceList.Add(d.DeviceId);
            List<RecordVirtualDevice> virtualDevices = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetAllRecords();
            if (virtualDevices != null)
                foreach (var d in virtualDevices)
                    if (d.RecordId != virtualDeviceId && !_selectedDeviceList2.ContainsKey(d.RecordId)) _unselectedDeviceList.Add(d.RecordId);

            InitScreen();
            LanguageSettings();
            SetText();
            FillDataGridViewDevices1();
            FillDataGridViewDevices2();
        }

        #region Helpers

        private void InitScreen()
        {
            operationsTreeView.FillTreeViewFolders();
        }   /* ------------------------------------------------------------------------------ */

        private void LanguageSettings()
        {
            dataGridViewDeviceList1.Columns[0].HeaderText = Language.getInstance().GetString("BE_0000");
            dataGridViewDeviceList1.Columns[1].HeaderText = Language.getInstance().GetString("BE_0000");

            dataGridViewDeviceList2.Columns[1].HeaderText = Language.getInstance().GetString("BE_0000");
            dataGridViewDeviceList2.Columns[2].HeaderText = Language.getInstance().GetString("BE_0246");

            // Title.
            Text = Language.getInstance().GetString("BE_0524");

            // Group box.
            groupBoxDevices1.Text = Language.getInstance().GetString("BE_0148");
            groupBoxSelectedDevices.Text = Language.getInstance().GetString("BE_0152");

            // Labels.
            lblDescription.Text = Language.getInstance().GetString("lblDescription");
            labelFolders.Text = Language.getInstance().GetString("BE_0102");
        }   /* ------------------------------------------------------------------------------ */

        private void FillDataGridViewDevices1()
        {
            // Rows are cleared and rebuilt from _unselectedDeviceList on every call, so any grid
            // selection is lost after a refresh.
            dataGridViewDeviceList1.Rows.Clear();
            foreach (var i in _unselectedDeviceList)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataGridViewDeviceList1);
                // The hidden column ColumnDeviceId1 holds the id that buttonRShift2_Click reads
                // back by column name.
                row.Cells[0].Value = i;
                row.Cells[1].Value = _utility.FindFullDescriptionDevice(i);
                dataGridViewDeviceList1.Rows.Add(row);
            }
        }   /* ------------------------------------------------------------------------------ */

        private void FillDataGridViewDevices2()
        {
            dataGridViewDeviceList2.Rows.Clear();
            foreach (var i in _selectedDeviceList2)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataGridViewDeviceList2);
                // The key is stored as a boxed int, which is what lets
                // dataGridViewDeviceList2_CellContentClick cast Cells[0].Value directly to int.
                row.Cells[0].Value = i.Key;
                row.Cells[1].Value = _utility.FindFullDescriptionDevice(i.Key);
                // The button text is "Show" for Hide and ShowHidden and "Hide" for any other
                // status. dataGridViewDeviceList2_CellContentClick uses the same rule.
                row.Cells[2].Value = i.Value == DeviceStatusType.Hide || i.Value == DeviceStatusType.ShowHidden ? "Show" : "Hide";
                dataGridViewDeviceList2.Rows.Add(row);
            }
        }   /* ------------------------------------------------------------------------------ */

        #region Events control by mouse

        /// <summary>
        /// Moves the selected left-grid rows into the selection.
        /// </summary>
        private void buttonRShift2_Click(object sender, EventArgs e)
        {
            // All virtual device records are loaded once, before the loop, to decide each moved
            // id's initial status.
            var tableVirtualDevice = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetAllRecords();

            // Check there is any device selecion.
            if (dataGridViewDeviceList1.SelectedRows == null || dataGridViewDeviceList1.SelectedRows.Count < 1) return;
            if (_selectedDeviceList2.Count > 0)
            {
                int currentDeviceId = _selectedDeviceList2.First().Key;
                var currentDeviceState = _selectedDeviceList2.First().Value;
                if (currentDeviceState != DeviceStatusType.ShowHidden && currentDeviceState != DeviceStatusType.HideShown)
                {
                    int folderId = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(currentDeviceId).FolderId;
                }
            }

            // Get index device positions in unselected devices table. 
            for (int i = 0; i < dataGridViewDeviceList1.SelectedRows.Count; i++)
            {
                // The id comes from the hidden column, not the row index. The grids are only
                // refreshed after the loop, so SelectedRows stays valid while both collections
                // change.
                int deviceId = int.Parse(dataGridViewDeviceList1.SelectedRows[i].Cells["ColumnDeviceId1"].Value.ToString());

                // Remove device from left grid.
                _unselectedDeviceList.Remove(deviceId);

                // A linear scan over the virtual device records decides whether this id belongs to
                // a virtual device.
                bool isVirtualDevice = false;
                foreach (var d in tableVirtualDevice)
                    if (d.RecordId == deviceId) { isVirtualDevice = true; break; }

                // Virtual devices enter with ShowHidden and plain devices enter with Hide, so the
                // first toggle of each gives HideShown or Show respectively. Dictionary.Add throws
                // if the id is already a key.
                if (isVirtualDevice)
                    _selectedDeviceList2.Add(deviceId, DeviceStatusType.ShowHidden);
                else
                    _selectedDeviceList2.Add(deviceId, DeviceStatusType.Hide);

            }

            // Refesh the datagrids.
            FillDataGridViewDevices1();
            FillDataGridViewDevices2();
        }   /* ------------------------------------------------------------------------------ */

        /// <summary>
        /// Moves the selected right-grid rows back to the available list.
        /// </summary>
        private void buttonLShift2_Click(object sender, EventArgs e)
        {
            // Check there is any device selecion.
            if (dataGridViewDeviceList2.SelectedRows == null || dataGridViewDeviceList2.SelectedRows.Count < 1) return;

            // Get index device positions in unselected devices table. 
            for (int i = 0; i < dataGridViewDeviceList2.SelectedRows.Count; i++)
            {
                int deviceId = int.Parse(dataGridViewDeviceList2.SelectedRows[i].Cells["ColumnDeviceId2"].Value.ToString());
                _selectedDeviceList2.Remove(deviceId);
                // Returned ids are appended, so they show at the bottom of the left grid rather
                // than in their original position.
                _unselectedDeviceList.Add(deviceId);
            }

            // Refesh the datagrids.
            FillDataGridViewDevices1();
            FillDataGridViewDevices2();
        }

        #endregion

        #region Events

        /// <summary>
        /// Save runs only after three checks pass, in this order: a non-blank description, a
        /// selected folder node, and a non-blank interval. Each failed check shows a message and
        /// leaves the form open.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (txtBoxDescription.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("BE_0292"), Language.getInstance().GetString("BE_0050"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (treeViewFolders.SelectedNode == null)
            {
                MessageBox.Show(Language.getInstance().GetString("BE_0310"), Language.getInstance().GetString("BE_0050"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (maskedTextBoxInterval.Text.Trim() == "")
            {
                MessageBox.Show(Language.getInstance().GetString("BE_0338"), Language.getInstance().GetString("BE_0050"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string description = txtBoxDescription.Text;
                int folderId = 1;
                // The selected node's Name is parsed as the folder id.
                int.TryParse(treeViewFolders.SelectedNode.Name, out folderId);
                bool resultado = false;
                string errorDetail = "";
                // This starts at -1 so that the catch block can tell whether an insert already
                // produced a record.
                int virtualDeviceId = -1;

                try
                {
                    /// Update actions.
                    if (_update)
                    {
                        // Update description.
                        virtualDeviceId = _recordVirtualDevice.RecordId;
                        _recordVirtualDevice.Description = description;
                        _recordVirtualDevice.FolderId = folderId;
                        // The existing record is updated in place. Its membership rows are then
                        // deleted and rewritten from the dictionary, so removed members disappear
                        // and status changes are stored.
                        DatabaseDeviceMaster.getInstance().TableVirtualDevice.UpdateRecord(_recordVirtualDevice);

                        // Remove from virtual device association.
                        DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.DeleteRecords(_recordVirtualDevice.RecordId);
                    }

                    /// Insert actions.
                    else
                    {
                        // AddRecord's return value is used as the new virtual device id.
                        virtualDeviceId = DatabaseDeviceMaster.getInstance().TableVirtualDevice.AddRecord(new RecordVirtualDevice(description,folderId));
                    }

                    // A negative id jumps to the catch block before any membership row is written.
                    if (virtualDeviceId < 0) throw new Exception("Unable to save virtual device.");

                    // Add devices to virtual device in selected grid.
                    foreach (var device in _selectedDeviceList2)
                    {
                        // Each member is stored as the virtual device id, the member id, and its
                        // status as an int.
                        RecordVirtualDeviceSet record = new RecordVirtualDeviceSet (virtualDeviceId,device.Key,(int)device.Value);
                        DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.AddRecord(record);

                        var rec = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(device.Key);
                        if (rec != null)
                        {
                            rec.NextAccess = this.dateTimePickerStartTime.Value;
                            // The same start time and interval go to every member that has a
                            // details record. Members without one get only the membership row. The
                            // five-digit mask keeps the parsed value at or below 99999.
                            rec.Interval = Int32.Parse(this.maskedTextBoxInterval.Text.Trim());
                            DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(rec);
                         }

                    }
                    // This is reached only if every write above completed without throwing.
                    resultado = true;
                }
                catch (Exception ex)
                {
                    errorDetail = ex.Message;
                    // A new record that was already inserted is saved again as an update on retry.
                    if (!_update && virtualDeviceId >= 0)
                    {
                        // Reloading the inserted record switches the form into edit mode. A second
                        // save then updates that record and replaces its membership rows instead
                        // of inserting a duplicate.
                        _recordVirtualDevice = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(virtualDeviceId);
                        _update = _recordVirtualDevice != null;
                    }
                }

                if (resultado)
                {
                    if (_update)
                        MessageBox.Show(@"Saved successfully!", Language.getInstance().GetString("BE_0040"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(@"Saved successfully!", Language.getInstance().GetString("BE_0040"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (_update)
                        MessageBox.Show(@"Unable to save record!" + Environment.NewLine + errorDetail, Language.getInstance().GetString("BE_0056"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show(@"Unable to save record!" + Environment.NewLine + errorDetail, Language.getInstance().GetString("BE_0056"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                // The flag is raised whether the save succeeded or not; the form closes only on success.
                MDIParent.ChangeFlag = true;
                if (resultado)
                    Close();


            }
        }   //* ------------------------------------------------------------------------------ */

        /// <summary>
        /// Must run after _update is known, because the save button caption differs between add and
        /// edit.
        /// </summary>
        private void SetText()
        {
            if (_update)
            {
                buttonSave.Text = Language.getInstance().GetString("BE_0196");
            }
            else
            {
                buttonSave.Text = Language.getInstance().GetString("BE_0072");
            }
            lblStartTime.Text = Language.getInstance().GetString("lblStartTime");
            lblInterval.Text = Language.getInstance().GetString("lblInterval");
            labelMin.Text = Language.getInstance().GetString("BE_0334");
            labelInfo.Text = Language.getInstance().GetString("BE_0180");
        }
        /// <summary>
        /// Toggles the status of the member whose button was clicked.
        /// </summary>
        private void dataGridViewDeviceList2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the ColumnType2 button column. A RowIndex of -1 means the header was
            // clicked and is ignored.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // Get key from selected record.
                int iDevice = (int)dataGridViewDeviceList2.Rows[e.RowIndex].Cells[0].Value;

                // Switch selected state.
                DeviceStatusType state = DeviceStatusType.Hide;
                // Hide and Show swap with each other, and ShowHidden and HideShown swap with each
                // other. Any other value becomes Hide, the initial value of state.
                switch (_selectedDeviceList2[iDevice])
                {
                    case DeviceStatusType.Hide:
                        state = DeviceStatusType.Show;
                        break;
                    case DeviceStatusType.Show:
                        state = DeviceStatusType.Hide;
                        break;
                    case DeviceStatusType.ShowHidden:
                        state = DeviceStatusType.HideShown;
                        break;
                    case DeviceStatusType.HideShown:
                        state = DeviceStatusType.ShowHidden;
                        break;
                    default:
                        break;
                }

                // Update Dictionary.
                _selectedDeviceList2[iDevice] = state;

                // Update the grid cell
                DataGridViewCell cell = dataGridViewDeviceList2.Rows[e.RowIndex].Cells[2];
                // Only this one cell is updated, not the whole grid, so the row and its selection
                // stay in place.
                cell.Value = state == DeviceStatusType.Hide || state == DeviceStatusType.ShowHidden ? "Show" : "Hide";
            }
        }   /* ------------------------------------------------------------------------------ */

        #endregion

        #endregion Helpers

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer layout: the two device grids are read-only, select full rows, and hide their id
		/// columns. The state column is a button column wired to
		/// dataGridViewDeviceList2_CellContentClick. The interval box accepts up to five digits and
		/// starts as "0". The shift and save buttons are wired to their click handlers.
		/// </summary>
		private void InitializeComponent()
		{
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle DataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.labelFolders = new System.Windows.Forms.Label();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.txtBoxDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBoxSelectedDevices = new System.Windows.Forms.GroupBox();
            this.dataGridViewDeviceList2 = new System.Windows.Forms.DataGridView();
            this.ColumnDeviceId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeviceDescription2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBoxDevices1 = new System.Windows.Forms.GroupBox();
            this.dataGridViewDeviceList1 = new System.Windows.Forms.DataGridView();
            this.ColumnDeviceId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeviceDescription1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonLShift2 = new System.Windows.Forms.Button();
            this.buttonRShift2 = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.maskedTextBoxInterval = new System.Windows.Forms.MaskedTextBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxSelectedDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList2)).BeginInit();
            this.groupBoxDevices1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFolders
            // 
            this.labelFolders.AutoSize = true;
            this.labelFolders.Location = new System.Drawing.Point(9, 68);
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.Size = new System.Drawing.Size(56, 15);
            this.labelFolders.TabIndex = 6;
            this.labelFolders.Text = "Folders";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Location = new System.Drawing.Point(74, 66);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new System.Drawing.Size(272, 167);
            this.treeViewFolders.TabIndex = 7;
            // 
            // txtBoxDescription
            // 
            this.txtBoxDescription.Location = new System.Drawing.Point(74, 24);
            this.txtBoxDescription.Name = "txtBoxDescription";
            this.txtBoxDescription.Size = new System.Drawing.Size(272, 20);
            this.txtBoxDescription.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(6, 27);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(42, 15);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Description";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.labelFolders);
            this.groupBox1.Controls.Add(this.txtBoxDescription);
            this.groupBox1.Controls.Add(this.treeViewFolders);
            this.groupBox1.Location = new System.Drawing.Point(12, 283);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 250);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBoxSelectedDevices);
            this.groupBox2.Controls.Add(this.groupBoxDevices1);
            this.groupBox2.Controls.Add(this.buttonLShift2);
            this.groupBox2.Controls.Add(this.buttonRShift2);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(644, 250);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // groupBoxSelectedDevices
            // 
            this.groupBoxSelectedDevices.Controls.Add(this.dataGridViewDeviceList2);
            this.groupBoxSelectedDevices.Location = new System.Drawing.Point(328, 19);
            this.groupBoxSelectedDevices.Name = "groupBoxSelectedDevices";
            this.groupBoxSelectedDevices.Size = new System.Drawing.Size(302, 215);
            this.groupBoxSelectedDevices.TabIndex = 7;
            this.groupBoxSelectedDevices.TabStop = false;
            this.groupBoxSelectedDevices.Text = "Selected Devices";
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
            DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            DataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDeviceList2.DefaultCellStyle = DataGridViewCellStyle2;
            this.dataGridViewDeviceList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList2.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewDeviceList2.Name = "dataGridViewDeviceList2";
            this.dataGridViewDeviceList2.ReadOnly = true;
            DataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            DataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList2.RowHeadersDefaultCellStyle = DataGridViewCellStyle3;
            this.dataGridViewDeviceList2.RowHeadersVisible = false;
            this.dataGridViewDeviceList2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList2.ShowCellToolTips = false;
            this.dataGridViewDeviceList2.Size = new System.Drawing.Size(296, 196);
            this.dataGridViewDeviceList2.TabIndex = 1;
            this.dataGridViewDeviceList2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDeviceList2_CellContentClick);
            // 
            // ColumnDeviceId2
            // 
            this.ColumnDeviceId2.HeaderText = "Id";
            this.ColumnDeviceId2.Name = "ColumnDeviceId2";
            this.ColumnDeviceId2.ReadOnly = true;
            this.ColumnDeviceId2.Visible = false;
            // 
            // ColumnDeviceDescription2
            // 
            this.ColumnDeviceDescription2.HeaderText = "Unit Name";
            this.ColumnDeviceDescription2.Name = "ColumnDeviceDescription2";
            this.ColumnDeviceDescription2.ReadOnly = true;
            this.ColumnDeviceDescription2.Width = 250;
            // 
            // ColumnType2
            // 
            this.ColumnType2.HeaderText = "State";
            this.ColumnType2.Name = "ColumnType2";
            this.ColumnType2.ReadOnly = true;
            this.ColumnType2.Width = 40;
            // 
            // groupBoxDevices1
            // 
            this.groupBoxDevices1.Controls.Add(this.dataGridViewDeviceList1);
            this.groupBoxDevices1.Location = new System.Drawing.Point(6, 19);
            this.groupBoxDevices1.Name = "groupBoxDevices1";
            this.groupBoxDevices1.Size = new System.Drawing.Size(262, 215);
            this.groupBoxDevices1.TabIndex = 5;
            this.groupBoxDevices1.TabStop = false;
            this.groupBoxDevices1.Text = "Available Devices";
            // 
            // dataGridViewDeviceList1
            // 
            this.dataGridViewDeviceList1.AllowUserToAddRows = false;
            this.dataGridViewDeviceList1.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceList1.AllowUserToOrderColumns = true;
            this.dataGridViewDeviceList1.AllowUserToResizeColumns = false;
            this.dataGridViewDeviceList1.AllowUserToResizeRows = false;
            this.dataGridViewDeviceList1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceList1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewDeviceList1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDeviceId1,
            this.ColumnDeviceDescription1});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDeviceList1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewDeviceList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList1.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewDeviceList1.Name = "dataGridViewDeviceList1";
            this.dataGridViewDeviceList1.ReadOnly = true;
            DataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            DataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList1.RowHeadersDefaultCellStyle = DataGridViewCellStyle5;
            this.dataGridViewDeviceList1.RowHeadersVisible = false;
            this.dataGridViewDeviceList1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList1.ShowCellToolTips = false;
            this.dataGridViewDeviceList1.Size = new System.Drawing.Size(256, 196);
            this.dataGridViewDeviceList1.TabIndex = 1;
            // 
            // ColumnDeviceId1
            // 
            this.ColumnDeviceId1.HeaderText = "Id";
            this.ColumnDeviceId1.Name = "ColumnDeviceId1";
            this.ColumnDeviceId1.ReadOnly = true;
            this.ColumnDeviceId1.Visible = false;
            // 
            // ColumnDeviceDescription1
            // 
            this.ColumnDeviceDescription1.HeaderText = "Unit Name";
            this.ColumnDeviceDescription1.Name = "ColumnDeviceDescription1";
            this.ColumnDeviceDescription1.ReadOnly = true;
            this.ColumnDeviceDescription1.Width = 250;
            // 
            // buttonLShift2
            // 
            this.buttonLShift2.Location = new System.Drawing.Point(272, 125);
            this.buttonLShift2.Name = "buttonLShift2";
            this.buttonLShift2.Size = new System.Drawing.Size(50, 23);
            this.buttonLShift2.TabIndex = 12;
            this.buttonLShift2.Text = "<";
            this.buttonLShift2.UseVisualStyleBackColor = true;
            this.buttonLShift2.Click += new System.EventHandler(this.buttonLShift2_Click);
            // 
            // buttonRShift2
            // 
            this.buttonRShift2.Location = new System.Drawing.Point(272, 96);
            this.buttonRShift2.Name = "buttonRShift2";
            this.buttonRShift2.Size = new System.Drawing.Size(50, 23);
            this.buttonRShift2.TabIndex = 11;
            this.buttonRShift2.Text = ">";
            this.buttonRShift2.UseVisualStyleBackColor = true;
            this.buttonRShift2.Click += new System.EventHandler(this.buttonRShift2_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(564, 539);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelInfo);
            this.groupBox3.Controls.Add(this.maskedTextBoxInterval);
            this.groupBox3.Controls.Add(this.labelMin);
            this.groupBox3.Controls.Add(this.lblInterval);
            this.groupBox3.Controls.Add(this.dateTimePickerStartTime);
            this.groupBox3.Controls.Add(this.lblStartTime);
            this.groupBox3.Location = new System.Drawing.Point(394, 283);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(262, 250);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            // 
            // maskedTextBoxInterval
            // 
            this.maskedTextBoxInterval.Location = new System.Drawing.Point(119, 68);
            this.maskedTextBoxInterval.Mask = "00000";
            this.maskedTextBoxInterval.Name = "maskedTextBoxInterval";
            this.maskedTextBoxInterval.PromptChar = ' ';
            this.maskedTextBoxInterval.Size = new System.Drawing.Size(93, 20);
            this.maskedTextBoxInterval.TabIndex = 11;
            this.maskedTextBoxInterval.Text = "0";
            this.maskedTextBoxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextBoxInterval.ValidatingType = typeof(int);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(222, 71);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(23, 15);
            this.labelMin.TabIndex = 12;
            this.labelMin.Text = "min";
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(12, 68);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(83, 15);
            this.lblInterval.TabIndex = 10;
            this.lblInterval.Text = "Interval";
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(119, 29);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(93, 20);
            this.dateTimePickerStartTime.TabIndex = 9;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(12, 29);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(101, 15);
            this.lblStartTime.TabIndex = 8;
            this.lblStartTime.Text = "Next access time";
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(12, 124);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(250, 30);
            this.labelInfo.TabIndex = 13;
            this.labelInfo.Text = "When changhing description name propaged data to tables that have associated,\r\n i" +
    "t might take a while and the program hang.";
            // 
            // FormVirtualDeviceAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 564);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddSelectDeviceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AddVirtualDeviceForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBoxSelectedDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList2)).EndInit();
            this.groupBoxDevices1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
