/*
 * Shows one page of metering devices from a folder or a host in a read-only grid, followed on the
 * folder tab by virtual devices whose energy totals are summed from member devices, and offers a
 * right-click menu of device actions. The static UpdateJointList loads the shared record lists and
 * clears the shared row map. Each form then gets its index range, and FillDeviceList builds rows
 * on a worker thread that marshals to the UI thread. A static counter of finished device fills
 * starts the virtual fills once every page is done, because those read member values from rows of
 * any page through the shared map. A second counter hides the loading form when every virtual fill
 * has reported.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Norvavan.Tracking.Properties;
using System.Threading;

namespace Norvavan.Tracking
{
    public partial class FormDeviceList : Form
    {
        #region Types

        /// <summary>
        /// Signature of FillDataGridView_VD, used with Invoke to rerun it on the thread that owns
        /// the grid.
        /// </summary>
        private delegate void FillDataGridViewCallback();
        /// <summary>
        /// Signature of FillDataGridView, so the tab, object and init flag travel with the
        /// marshaled call instead of being read from fields.
        /// </summary>
        private delegate void FillDataGridViewArgsCallback(int tabPageIndex, int selectedObjectIndex, bool initList);
        /// <summary>
        /// Type of the optional static hook that CompletedDeviceListCount runs after every device
        /// page has finished its init fill.
        /// </summary>
        public delegate void FillDataGridView_VDCallback();
        /// <summary>
        /// Type of the static hook that CompletedDeviceListCount runs first when every device page
        /// has finished.
        /// </summary>
        public delegate void UpdateRowListCallback();

        /// <summary>
        /// Running totals for one virtual device: eight import and export energy sums and two rates
        /// that VDRecursive derives from them. Being a struct, each recursion level works on its
        /// own value and returns it by value.
        /// </summary>
        public struct importexport
        {
            /// <summary>
            /// Percentage of import capacitive reactive energy over import positive active energy;
            /// the inductive rate below is built the same way, and both are 0 when that active
            /// energy is 0.
            /// </summary>
            public double __rateTotalCapacitive;
            public double __rateTotalInductive;
            /// <summary>
            /// The eight energy fields follow the order of grid cells 5 to 12, which is how the
            /// fill and update copy them into rows.
            /// </summary>
            public double __importTotalCapacitiveReactiveEnergy;
            public double __importTotalInductiveReactiveEnergy;
            public double __importTotalPositiveActiveEnergy;
            public double __importTotalAppearedEnergy;
            public double __exportTotalCapacitiveReactiveEnergy;
            public double __exportTotalInductiveReactiveEnergy;
            public double __exportTotalPositiveActiveEnergy;
            public double __exportTotalAppearedEnergy;
        }

        #endregion

        #region Variables

        #region Counters
        /// <summary>
        /// Counts device page fills finished across every instance, since it is static; its setter
        /// resets it to 0 once it reaches the configured page count.
        /// </summary>
        private static int _completedDeviceListCount = 0;
        /// <summary>
        /// Counts virtual fills finished across every instance; reaching the page count hides the
        /// loading form.
        /// </summary>
        private static int _completedDeviceListCount2 = 0;
        #endregion

        #region Callbacks
        /// <summary>
        /// Optional hook run when all device pages are filled; it is skipped when null.
        /// </summary>
        public static FillDataGridView_VDCallback _fillDataGridView_VDCallback;
        /// <summary>
        /// Hook run first when all device pages are filled; it is called without a null check, so
        /// it must be assigned before the last init fill of a round finishes.
        /// </summary>
        public static UpdateRowListCallback _updateMainController2_DeviceList;
        /// <summary>
        /// Bound in the constructor and handed to Invoke so the fill can rerun itself on the UI
        /// thread.
        /// </summary>
        private FillDataGridViewArgsCallback _delegateFillDataGridView;
        private FillDataGridViewCallback _delegateFillDataGridView_VD;
        #endregion

        /// <summary>
        /// Tab of the last FillDeviceList call: 0 fills by folder, 1 by host. FillDataGridView_VD
        /// reads it because it takes no arguments.
        /// </summary>
        private int _tabPageIndex;
        /// <summary>
        /// Folder or host id of the last FillDeviceList call. On tab 0 an id of 0 builds nothing;
        /// on tab 1 UpdateJointList loads every host device for 0.
        /// </summary>
        private int _selectedObjectIndex;
        // Set by an init fill of the device rows; the next virtual device fill builds its rows
        // and clears it, later ones only update them.
        private bool _initList;

        /// <summary>
        /// Row info by device id for the device rows of every instance, filled by both device fills
        /// and read by VDRecursive, so a virtual device can use values already on screen on any
        /// page. Entries go in with Dictionary.Add, so each id may appear once until
        /// UpdateJointList clears the map.
        /// </summary>
        private static Dictionary<int, RowInfo> _staticRowInfoList = new Dictionary<int, RowInfo>();
        /// <summary>
        /// Device rows of this form in grid order; _UpdateDataGridView walks it to refresh the rows
        /// in place.
        /// </summary>
        private List<RowInfo> _rowInfoList;
        /// <summary>
        /// Virtual device rows of this form, rebuilt by the virtual init fill and walked by its
        /// update.
        /// </summary>
        private List<RowInfo> _rowInfoList_VD;

        /// <summary>
        /// Inclusive index range into the shared device record list shown by this form, and the
        /// total device count; a start at or past the count leaves the grid empty.
        /// </summary>
        private int _startIndex, _endIndex, _deviceCount;
        /// <summary>
        /// Inclusive index range into the shared virtual device list whose rows this form appends
        /// below its device rows.
        /// </summary>
        private int _virtualStartIndex, _virtualEndIndex, _virtualDeviceCount;

        /// <summary>
        /// Used to build the full device description shown on host rows.
        /// </summary>
        private Utility __utility;
        /// <summary>
        /// Year passed to Builder.CreateDatabaseDeviceObject. It starts at 2000, each device fill
        /// sets it to the current year, and VDRecursive uses whatever value it holds at that
        /// moment.
        /// </summary>
        private int __year;

        /// <summary>
        /// Records shared by all instances and loaded by UpdateJointList: device details and
        /// virtual devices for tab 0, host devices for tab 1. Each form reads only its own index
        /// range of them.
        /// </summary>
        private static List<RecordDeviceDetail1> _recordDD1List = null;
        private static List<RecordHostDevice> _recordHostDeviceList = null;
        private static List<RecordVirtualDevice> _recordVirtualDeviceList = null;
        #endregion

        #region Construction

        /// <summary>
        /// The row lists exist before InitializeComponent runs. SetText must follow
        /// InitializeComponent because it writes into the columns and menu items created there. The
        /// delegates are bound once here so every Invoke reuses them.
        /// </summary>
        public FormDeviceList()
        {
            _rowInfoList = new List<RowInfo>();
            _rowInfoList_VD = new List<RowInfo>();

            // Its description lookup serves the host fill.
            __utility = new Utility();
            __year = 2000;

            InitializeComponent();
            SetText();

            // Callback
            _delegateFillDataGridView = new FillDataGridViewArgsCallback(FillDataGridView);
            _delegateFillDataGridView_VD = new FillDataGridViewCallback(FillDataGridView_VD);

        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the live list, not a copy; the update pass changes its rows in place.
        /// </summary>
        internal List<RowInfo> RowInfoList
        {
            get { return _rowInfoList; }
        }

        /// <summary>
        /// The setter holds the logic: each assignment compares the new value with
        /// SettingAppearance.DeviceListCount. With a count of 3, the third finished virtual fill
        /// hides the loading form and resets the counter to 0, so the next round starts fresh.
        /// </summary>
        public static int CompletedDeviceListCount2
        {
            set
            {
                _completedDeviceListCount2 = value;

                if (_completedDeviceListCount2 >= SettingAppearance.getInstance().DeviceListCount)
                {
                    FormLoading.getInstance().Hide();
                    _completedDeviceListCount2 = 0;
                }
            }
            get { return _completedDeviceListCount2; }
        }

        /// <summary>
        /// Increments arrive through ++ in FillDataGridView, which runs on the UI thread through
        /// Invoke, so they are serialized there. When the total reaches the page count, every
        /// page's device rows and shared map entries exist, so virtual sums started by the hooks
        /// can read them.
        /// </summary>
        public static int CompletedDeviceListCount
        {
            set
            {
                _completedDeviceListCount = value;

                if (_completedDeviceListCount >= SettingAppearance.getInstance().DeviceListCount)
                {
                    // Runs before the virtual fill hook, and both run before the reset below.
                    _updateMainController2_DeviceList();

                    if (_fillDataGridView_VDCallback != null)
                        _fillDataGridView_VDCallback();

                    // Reset after the hooks, so a hook that reads the counter still sees the full
                    // count.
                    _completedDeviceListCount = 0;

                    // One debug entry per completed round of device fills.
                    Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_CompletedDeviceListCount, "", "");
                }
            }
            get { return _completedDeviceListCount; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// It sets the visibility of a column on the grid according to "Select Columns"
        /// </summary>
        public void SetDataGridViewColumns()
        {
            // Pixels held back from the grid width before sharing it: 24 always, plus 20 when the
            // connection status column is shown, which matches that column's designer width.
            int today_date = 24;
            int device_connection = 20;

            SettingAppearance _appearance = SettingAppearance.getInstance();
            float total = 0;

            // Weights: Description counts three shares because it gets triple width, and Voltage,
            // Amper and CosPhi count three because each drives three phase columns. Every other
            // entry except the connection status counts once, including labels that match no
            // column here, and a repeated entry counts again.
            foreach (string str in _appearance.SelectedColumns)
            {
                if (str == Labels.Description || str == Labels.Voltage || str == Labels.Amper || str == Labels.CosPhi)
                    total += 3;
                else if (str != Labels.DeviceConnectionStatus)
                    total++;
            }

            int size;

            // The connection status column keeps its fixed designer width, so it is subtracted
            // rather than shared.
            if (_appearance.SelectedColumns.Contains(Labels.DeviceConnectionStatus))
                size = today_date + device_connection;
            else
                size = today_date;

            // Example: Description, Voltage, CosPhi, RateTotalCapacitive and
            // DeviceConnectionStatus selected on a 1017 pixel grid give total 3+3+3+1 = 10 and
            // size 44, so width = (1017-44)/10 = 97.3, cut to 97; Description gets 291 and each
            // phase column 97. When total is 0 the float division is not finite, but then no
            // counted entry is selected and no width below is assigned.
            int width = (int)((dataGridViewDeviceList.Width - size) / total);

            // Only visibility changes for this column; the Folder column is not touched by this
            // method at all.
            if (_appearance.SelectedColumns.Contains(Labels.DeviceConnectionStatus))
                DeviceConnectionStatus.Visible = true;
            else
                DeviceConnectionStatus.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.Description))
            {
                Description.Visible = true;
                // Three shares, matching the weight of 3 that Description added to the total.
                Description.Width = width * 3;
            }
            else
                Description.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.RateTotalCapacitive))
            {
                CapacitiveRate.Visible = true;
                CapacitiveRate.Width = width;
            }
            else
                CapacitiveRate.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.RateTotalInductive))
            {
                InductiveRate.Visible = true;
                InductiveRate.Width = width;
            }
            else
                InductiveRate.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ImportReactiveCapacitive))
            {
                ImportTotalCapacitiveReactiveEnergy.Visible = true;
                ImportTotalCapacitiveReactiveEnergy.Width = width;
            }
            else
                ImportTotalCapacitiveReactiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ImportReactiveInductive))
            {
                ImportTotalInductiveReactiveEnergy.Visible = true;
                ImportTotalInductiveReactiveEnergy.Width = width;
            }
            else
                ImportTotalInductiveReactiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ImportPositiveActiveEnergy))
            {
                ImportTotalPositiveActiveEnergy.Visible = true;
                ImportTotalPositiveActiveEnergy.Width = width;
            }
            else
                ImportTotalPositiveActiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ImportAppearedEnergy))
            {
                ImportTotalAppearedEnergy.Visible = true;
                ImportTotalAppearedEnergy.Width = width;
            }
            else
                ImportTotalAppearedEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ExportReactiveCapacitive))
            {
                ExportTotalCapacitiveReactiveEnergy.Visible = true;
                ExportTotalCapacitiveReactiveEnergy.Width = width;
            }
            else
                ExportTotalCapacitiveReactiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ExportReactiveInductive))
            {
                ExportTotalInductiveReactiveEnergy.Visible = true;
                ExportTotalInductiveReactiveEnergy.Width = width;
            }
            else
                ExportTotalInductiveReactiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ExportPositiveActiveEnergy))
            {
                ExportTotalPositiveActiveEnergy.Visible = true;
                ExportTotalPositiveActiveEnergy.Width = width;
            }
            else
                ExportTotalPositiveActiveEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.ExportAppearedEnergy))
            {
                ExportTotalAppearedEnergy.Visible = true;
                ExportTotalAppearedEnergy.Width = width;
            }
            else
                ExportTotalAppearedEnergy.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.TotalCapacitivePower))
            {
                TotalCapacitivePower.Visible = true;
                TotalCapacitivePower.Width = width;
            }
            else
                TotalCapacitivePower.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.TotalInductivePower))
            {
                TotalInductivePower.Visible = true;
                TotalInductivePower.Width = width;
            }
            else
                TotalInductivePower.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.TotalActivePower))
            {
                TotalActivePower.Visible = true;
                TotalActivePower.Width = width;
            }
            else
                TotalActivePower.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.SumAppearentPower))
            {
                SumAppearentPower.Visible = true;
                SumAppearentPower.Width = width;
            }
            else
                SumAppearentPower.Visible = false;

            // One label drives all three phase columns together, which is why it weighed 3.
            if (_appearance.SelectedColumns.Contains(Labels.Voltage))
            {
                Phase1Voltage.Visible = Phase2Voltage.Visible = Phase3Voltage.Visible = true;
                Phase1Voltage.Width = Phase2Voltage.Width = Phase3Voltage.Width = width;
            }
            else
                Phase1Voltage.Visible = Phase2Voltage.Visible = Phase3Voltage.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.Amper))
            {
                Phase1Current.Visible = Phase2Current.Visible = Phase3Current.Visible = true;
                Phase1Current.Width = Phase2Current.Width = Phase3Current.Width = width;
            }
            else
                Phase1Current.Visible = Phase2Current.Visible = Phase3Current.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.CosPhi))
            {
                Phase1CosPhi.Visible = Phase2CosPhi.Visible = Phase3CosPhi.Visible = true;
                Phase1CosPhi.Width = Phase2CosPhi.Width = Phase3CosPhi.Width = width;
            }
            else
                Phase1CosPhi.Visible = Phase2CosPhi.Visible = Phase3CosPhi.Visible = false;

            // These three columns show the alarm, warning and tick counts written for folder rows
            // by _UpdateDataGridView.
            if (_appearance.SelectedColumns.Contains(Labels.Alarm_image))
            {
                Alarm.Visible = true;
                Alarm.Width = width;
            }
            else
                Alarm.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.Warning_image))
            {
                Warning.Visible = true;
                Warning.Width = width;
            }
            else
                Warning.Visible = false;

            if (_appearance.SelectedColumns.Contains(Labels.Normal_image))
            {
                Normal.Visible = true;
                Normal.Width = width;
            }
            else
                Normal.Visible = false;

        }

        /// <summary>
        /// Inclusive bounds: start 50 and end 99 show indices 50 to 99; end 149 stops at index 119
        /// when the loaded list holds 120 records.
        /// </summary>
        public void SetIndex(int start, int end)
        {
            _startIndex = start;
            _endIndex = end;
        }

        /// <summary>
        /// Compared with the start index; the device fills clear the grid and stop when the start
        /// is at or past this count.
        /// </summary>
        public void SetDeviceCount(int count)
        {
            _deviceCount = count;
        }

        /// <summary>
        /// Inclusive bounds into the shared virtual device list, read by
        /// _FillDataGridViewByFolder_VD.
        /// </summary>
        public void SetVirtualIndex(int start, int end)
        {
            _virtualStartIndex = start;
            _virtualEndIndex = end;
        }

        public void SetVirtualDeviceCount(int count)
        {
            _virtualDeviceCount = count;
        }

        /// <summary>
        /// Must run before the forms' init fills: it empties the shared row map, which the fills
        /// add to with Dictionary.Add, and reloads the shared record lists that each form slices by
        /// index. Tab 0 with folder 0 only clears; tab 1 with folder 0 loads every host device
        /// record.
        /// </summary>
        public static void UpdateJointList(int tabPageIndex, int selectedFolder)
        {
            // Cleared so ids from the previous folder or host cannot collide with the rows about
            // to be added.
            _staticRowInfoList.Clear();

            // The old lists are emptied in place before any replacement, so on tab 1 the device
            // detail list is left empty and on tab 0 the host list is.
            if (_recordDD1List != null)
                _recordDD1List.Clear();

            if (_recordHostDeviceList != null)
                _recordHostDeviceList.Clear();

            switch (tabPageIndex)
            {
                case 0:
                    if (selectedFolder != 0)
                    {
                        // Device details and virtual devices of the same folder are loaded
                        // together, since on tab 0 the virtual rows follow the device rows in the
                        // same grid.
                        _recordDD1List = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecords(selectedFolder);
                        _recordVirtualDeviceList = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecords(selectedFolder);
                    }
                    break;
                case 1:
                    if (selectedFolder == 0)
                        _recordHostDeviceList = DatabaseDeviceMaster.getInstance().tableHostDevice.GetAllRecords();
                    else
                        _recordHostDeviceList = DatabaseDeviceMaster.getInstance().tableHostDevice.GetRecords(selectedFolder);

                    break;
            }
        }

        /// <summary>
        /// The parameters go with the fill to its thread and through Invoke, so a second call (a
        /// refresh) before it runs cannot change what the first (an init) fills. The tab and
        /// object are also kept for the virtual device fill.
        /// </summary>
        public void FillDeviceList(int tabPageIndex, int selectedFolder, bool initList)
        {
            // Kept for FillDataGridView_VD, which takes no parameters and reads these fields
            // instead.
            _tabPageIndex = tabPageIndex;
            _selectedObjectIndex = selectedFolder;

            // The anonymous method captures the parameters, not the fields, as the summary above
            // requires.
            Thread thread = new Thread(delegate() { FillDataGridView(tabPageIndex, selectedFolder, initList); });
            thread.Start();
        }

        private void FillDataGridView(int tabPageIndex, int selectedObjectIndex, bool initList)
        {
            // On the worker thread this entry and the Finish entry are written once by the worker
            // and once more inside the marshaled call, so each fill logs the pair twice.
            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_FillDataGridView_Begin, "", "");

            if (dataGridViewDeviceList.InvokeRequired)
            {
                // Invoke waits until the UI thread has run the fill, so the worker thread stays
                // blocked for the whole fill.
                Invoke(_delegateFillDataGridView, tabPageIndex, selectedObjectIndex, initList);
            }
            else
            {
                switch (tabPageIndex)
                {
                    case 0: //folder
                        if (selectedObjectIndex != 0)
                        {
                            if (initList)
                            {
                                // Order matters: the flag tells the next virtual fill to build
                                // rather than update, and the increment can itself start the
                                // virtual fills through CompletedDeviceListCount when this is the
                                // last page.
                                _FillDataGridViewByFolder(selectedObjectIndex);
                                _initList = true;
                                CompletedDeviceListCount++;
                            }
                            else
                                _UpdateDataGridView();
                        }
                        // Tab 0 with object 0 reaches neither branch, so this page adds nothing to
                        // CompletedDeviceListCount.
                        break;
                    case 1: //host
                        // The host tab has no zero check, because UpdateJointList loads all hosts
                        // for id 0.
                        if (initList)
                        {
                            _FillDataGridViewByHost(selectedObjectIndex);
                            _initList = true;
                            CompletedDeviceListCount++;
                        }
                        else
                            _UpdateDataGridView();

                        break;
                }
            }

            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_FillDataGridView_Finish, "", "");
        }

        /// <summary>
        /// Rebuilds the grid from this form's slice of the shared device detail list. A device
        /// without a database object or last values gets no row, no map entry and no progress step,
        /// so the grid can hold fewer rows than the range.
        /// </summary>
        private void _FillDataGridViewByFolder(int selectedFolder)
        {
            // Returns before clearing, so the previous rows and RowInfo list stay as they were.
            if (selectedFolder <= 0)
                return;

            // The grid and this form's RowInfo list are cleared together so the update pass never
            // walks rows no longer shown.
            dataGridViewDeviceList.Rows.Clear();
            _rowInfoList.Clear();

            // Returns after clearing: a page past the device count shows an empty grid.
            if (_startIndex >= _deviceCount)
                return;

            // Refreshed on every fill so the database object of each device is opened for the
            // current year.
            __year = DateTime.Now.Year;

            if (_recordDD1List != null)
            {
                for (int index = _startIndex; index <= _endIndex; index++)
                {
                    // Ends the method when the range runs past the loaded list.
                    if (index >= _recordDD1List.Count)
                        return;

                    RecordDeviceDetail1 recordDD1 = _recordDD1List[index];

                    IDatabaseDevice dbObject = Builder.CreateDatabaseDeviceObject(recordDD1.DeviceId, __year);
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(recordDD1.DeviceId);
                    if (dbObject != null)
                    {
                        ILastValues ilastValues = dbObject.GetLastValues();
                        if (ilastValues != null)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            row.CreateCells(dataGridViewDeviceList);

                            // Cells follow the designer column order: 0 connection image, 1 folder
                            // image, 2 description, 3 to 12 rates and energies, 13 to 28 power,
                            // phase and count columns left empty, then the hidden 29 FolderId, 30
                            // DeviceId, 31 status and 32 VirtualDeviceId.
                            row.Cells[0].Value = ilastValues.DeviceConnectionStatusImage;
                            row.Cells[1].Value = ilastValues.DeviceImage;
                            row.Cells[2].Value = recordDD1.Description;
                            row.Cells[3].Value = ilastValues.RateTotalCapacitive;
                            row.Cells[4].Value = ilastValues.RateTotalInductive;
                            // Energy cells 5 to 12 are read back by VDRecursive with a (double)
                            // unbox, so the values stored here must be boxed doubles.
                            row.Cells[5].Value = ilastValues.ImportTotalCapacitiveReactiveEnergy;
                            row.Cells[6].Value = ilastValues.ImportTotalInductiveReactiveEnergy;
                            row.Cells[7].Value = ilastValues.ImportTotalPositiveActiveEnergy;
                            row.Cells[8].Value = ilastValues.ImportTotalAppearedEnergy;
                            row.Cells[9].Value = ilastValues.ExportTotalCapacitiveReactiveEnergy;
                            row.Cells[10].Value = ilastValues.ExportTotalInductiveReactiveEnergy;
                            row.Cells[11].Value = ilastValues.ExportTotalPositiveActiveEnergy;
                            row.Cells[12].Value = ilastValues.ExportTotalAppearedEnergy;
                            row.Cells[13].Value = null;
                            row.Cells[14].Value = null;
                            row.Cells[15].Value = null;
                            row.Cells[16].Value = null;
                            row.Cells[17].Value = null;
                            row.Cells[18].Value = null;
                            row.Cells[19].Value = null;
                            row.Cells[20].Value = null;
                            row.Cells[21].Value = null;
                            row.Cells[22].Value = null;
                            row.Cells[23].Value = null;
                            row.Cells[24].Value = null;
                            row.Cells[25].Value = null;
                            row.Cells[26].Value = null;
                            row.Cells[27].Value = null;
                            row.Cells[28].Value = null;
                            // FolderId holds Global.NO_DEVICE and VirtualDeviceId -1 on device
                            // rows; the context menu and DeviceSelectionControl tell row kinds
                            // apart from these hidden cells.
                            row.Cells[29].Value = Global.NO_DEVICE.ToString();
                            row.Cells[30].Value = recordDD1.DeviceId.ToString();
                            row.Cells[31].Value = ilastValues.DeviceStatus;
                            row.Cells[32].Value = -1;

                            // Status 2 paints the row red, 1 yellow and any other value white;
                            // _UpdateDataGridView applies the same rule.
                            row.DefaultCellStyle.BackColor = ilastValues.DeviceStatus == 2 ? System.Drawing.Color.Red :
                                ilastValues.DeviceStatus == 1 ? System.Drawing.Color.Yellow : System.Drawing.Color.White;

                            dataGridViewDeviceList.Rows.Add(row);

                            // The date stored here is what _UpdateDataGridView compares with the
                            // database to decide whether to reload the row.
                            RowInfo rowInfo = new RowInfo(true, recordDD1.DeviceId, ilastValues.LastSuccessAccess, row);

                            _rowInfoList.Add(rowInfo);
                            // Dictionary.Add throws ArgumentException for an id already present in
                            // the shared map, so each device id may be added once between calls to
                            // UpdateJointList.
                            _staticRowInfoList.Add(recordDD1.DeviceId, rowInfo);

                            // Repainting after each row lets the rows appear one at a time while
                            // the fill holds the UI thread.
                            dataGridViewDeviceList.Refresh();

                            // The loading form advances once per row actually added.
                            FormLoading.getInstance().IncreaseProgressValue();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same row layout and rules as the folder fill, but the rows come from the host device
        /// list and the description from Utility.FindFullDescriptionDevice.
        /// </summary>
        private void _FillDataGridViewByHost(int selectedHost)
        {
            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_FillDataGridViewByHost_Begin, "", "");

            dataGridViewDeviceList.Rows.Clear();
            _rowInfoList.Clear();

            // A page past the device count leaves the grid empty and returns without the Finish
            // log entry.
            if (_startIndex >= _deviceCount)
                return;

            if (_recordHostDeviceList != null)
            {
                __year = DateTime.Now.Year;

                for (int index = _startIndex; index <= _endIndex; index++)
                {
                    // Break, not return, so the Finish entry below is still logged when the range
                    // runs past the list.
                    if (index >= _recordHostDeviceList.Count)
                        break;

                    RecordHostDevice recordHostDevice = _recordHostDeviceList[index];
                    IDatabaseDevice dbObject = Builder.CreateDatabaseDeviceObject(recordHostDevice.DeviceId, __year);
                    if (dbObject != null)
                    {
                        ILastValues ilastValues = dbObject.GetLastValues();
                        if (ilastValues != null)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            row.CreateCells(dataGridViewDeviceList);

                            row.Cells[0].Value = ilastValues.DeviceConnectionStatusImage;
                            row.Cells[1].Value = ilastValues.DeviceImage;
                            // The host list record supplies only the id here, so the description
                            // is looked up through the utility.
                            row.Cells[2].Value = __utility.FindFullDescriptionDevice(recordHostDevice.DeviceId);
                            row.Cells[3].Value = ilastValues.RateTotalCapacitive;
                            row.Cells[4].Value = ilastValues.RateTotalInductive;
                            row.Cells[5].Value = ilastValues.ImportTotalCapacitiveReactiveEnergy;
                            row.Cells[6].Value = ilastValues.ImportTotalInductiveReactiveEnergy;
                            row.Cells[7].Value = ilastValues.ImportTotalPositiveActiveEnergy;
                            row.Cells[8].Value = ilastValues.ImportTotalAppearedEnergy;
                            row.Cells[9].Value = ilastValues.ExportTotalCapacitiveReactiveEnergy;
                            row.Cells[10].Value = ilastValues.ExportTotalInductiveReactiveEnergy;
                            row.Cells[11].Value = ilastValues.ExportTotalPositiveActiveEnergy;
                            row.Cells[12].Value = ilastValues.ExportTotalAppearedEnergy;
                            row.Cells[13].Value = null;
                            row.Cells[14].Value = null;
                            row.Cells[15].Value = null;
                            row.Cells[16].Value = null;
                            row.Cells[17].Value = null;
                            row.Cells[18].Value = null;
                            row.Cells[19].Value = null;
                            row.Cells[20].Value = null;
                            row.Cells[21].Value = null;
                            row.Cells[22].Value = null;
                            row.Cells[23].Value = null;
                            row.Cells[24].Value = null;
                            row.Cells[25].Value = null;
                            row.Cells[26].Value = null;
                            row.Cells[27].Value = null;
                            row.Cells[28].Value = null;
                            row.Cells[29].Value = Global.NO_DEVICE.ToString();
                            row.Cells[30].Value = recordHostDevice.DeviceId.ToString();
                            row.Cells[31].Value = ilastValues.DeviceStatus;
                            row.Cells[32].Value = -1;

                            row.DefaultCellStyle.BackColor = ilastValues.DeviceStatus == 2 ? System.Drawing.Color.Red :
                                ilastValues.DeviceStatus == 1 ? System.Drawing.Color.Yellow : System.Drawing.Color.White;

                            dataGridViewDeviceList.Rows.Add(row);

                            RowInfo rowInfo = new RowInfo(true, recordHostDevice.DeviceId, ilastValues.LastSuccessAccess, row);

                            _rowInfoList.Add(rowInfo);
                            _staticRowInfoList.Add(recordHostDevice.DeviceId, rowInfo);

                            dataGridViewDeviceList.Refresh();

                            FormLoading.getInstance().IncreaseProgressValue();
                        }
                    }
                }
            }

            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_FillDataGridViewByHost_Finish, "", "");

        }

        /// <summary>
        /// Refreshes this form's existing rows without rebuilding them. A device row reloads its
        /// values only when the database's last success access is newer than the date kept in its
        /// RowInfo; otherwise only the connection image is recomputed from the detail record. Rows
        /// whose detail record or values are absent lose their connection image.
        /// </summary>
        private void _UpdateDataGridView()
        {
            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_UpdateDataGridView_Begin, "", "");

            // Only the year is used, to open each device's database object.
            DateTime dateTime = DateTime.Now;

            foreach (RowInfo rowInfo in _rowInfoList)
            {
                if (rowInfo.IsDevice)
                {
                    RecordDeviceDetail2 recordDD2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(rowInfo.Id);
                    if (recordDD2 != null)
                    {
                        // Example: a stored date of 10:00 against a database time of 10:05 reloads
                        // the values and stores the time from the last values; equal times skip
                        // the reload.
                        if (recordDD2.LastSuccessAccess > rowInfo.Date)
                        {
                            IDatabaseDevice dbObject = Builder.CreateDatabaseDeviceObject(rowInfo.Id, dateTime.Year);
                            if (dbObject != null)
                            {
                                ILastValues ilastValues = dbObject.GetLastValues();
                                if (ilastValues != null)
                                {
                                    // Stored first so the next pass compares against the reloaded
                                    // time.
                                    rowInfo.Date = ilastValues.LastSuccessAccess;
                                    rowInfo.Row.Cells[0].Value = ilastValues.DeviceConnectionStatusImage;
                                    rowInfo.Row.Cells[3].Value = ilastValues.RateTotalCapacitive;
                                    rowInfo.Row.Cells[4].Value = ilastValues.RateTotalInductive;
                                    rowInfo.Row.Cells[5].Value = ilastValues.ImportTotalCapacitiveReactiveEnergy;
                                    rowInfo.Row.Cells[6].Value = ilastValues.ImportTotalInductiveReactiveEnergy;
                                    rowInfo.Row.Cells[7].Value = ilastValues.ImportTotalPositiveActiveEnergy;
                                    rowInfo.Row.Cells[8].Value = ilastValues.ImportTotalAppearedEnergy;
                                    rowInfo.Row.Cells[9].Value = ilastValues.ExportTotalCapacitiveReactiveEnergy;
                                    rowInfo.Row.Cells[10].Value = ilastValues.ExportTotalInductiveReactiveEnergy;
                                    rowInfo.Row.Cells[11].Value = ilastValues.ExportTotalPositiveActiveEnergy;
                                    rowInfo.Row.Cells[12].Value = ilastValues.ExportTotalAppearedEnergy;
                                    // Status cell and row color are refreshed together so the
                                    // color always matches the hidden status.
                                    rowInfo.Row.Cells[31].Value = ilastValues.DeviceStatus;

                                    rowInfo.Row.DefaultCellStyle.BackColor = ilastValues.DeviceStatus == 2 ? System.Drawing.Color.Red :
                                        ilastValues.DeviceStatus == 1 ? System.Drawing.Color.Yellow : System.Drawing.Color.White;
                                }
                                else
                                    rowInfo.Row.Cells[0].Value = null;
                            }
                            else
                                rowInfo.Row.Cells[0].Value = null;
                        }
                        else
                            rowInfo.Row.Cells[0].Value = Utility.GetDeviceConnectionImage(recordDD2);
                    }
                    else
                        rowInfo.Row.Cells[0].Value = null;
                }
                else
                {
                    //Update Folder
                    int alarm = 0, warning = 0, tick = 0;
                    // Rows with IsDevice false are handled as folders: the counts of alarm,
                    // warning and tick states come back through the ref arguments.
                    Utility.CalculateFolderStatus(rowInfo.Id, ref alarm, ref warning, ref tick);
                    // Worst state wins: alarm 0, warning 2 and tick 5 show the warning folder
                    // icon; all zero shows the plain folder.
                    rowInfo.Row.Cells[1].Value = (alarm > 0) ? Resources.folderAlarm :
                        (warning > 0) ? Resources.folderWarning :
                        (tick > 0) ? Resources.folderTick : Resources.folder;
                    // Written into the Alarm, Warning and Normal columns.
                    rowInfo.Row.Cells[26].Value = alarm;
                    rowInfo.Row.Cells[27].Value = warning;
                    rowInfo.Row.Cells[28].Value = tick;
                }
            }
            Logger.getInstance().Debug(-1, NorvavanLanguage.FormDeviceList_UpdateDataGridView_Finish, "", "");
        }

        /// <summary>
        /// Runs the virtual device fill off the calling thread; the fill marshals itself to the UI
        /// thread.
        /// </summary>
        public void FillDeviceList_VD()
        {
            Thread thread = new Thread(new ThreadStart(FillDeviceListThreadSafe_VD));
            thread.Start();
        }

        private void FillDeviceListThreadSafe_VD()
        {
            FillDataGridView_VD();

        }

        /// <summary>
        /// Uses the tab and object stored by the last FillDeviceList. The first call after an init
        /// device fill builds the virtual rows and counts toward CompletedDeviceListCount2; later
        /// calls recompute the existing rows.
        /// </summary>
        private void FillDataGridView_VD()
        {
            if (dataGridViewDeviceList.InvokeRequired)
            {
                Invoke(_delegateFillDataGridView_VD);
                // Return keeps the body from running a second time on the worker thread after
                // Invoke completes.
                return;
            }

            switch (_tabPageIndex)
            {
                case 0: //folder
                    if (_selectedObjectIndex != 0)
                    {
                        if (_initList)
                        {
                            // Cleared first, so the next call updates the rows built here.
                            _initList = false;
                            _FillDataGridViewByFolder_VD();
                            // Feeds the counter that hides the loading form once every page has
                            // reported.
                            CompletedDeviceListCount2++;
                        }
                        else
                            _UpdateDataGridView_VD();
                    }
                    break;
                // The host tab has no virtual rows; it only clears the flag and counts, so the
                // loading form can still be hidden once every page reports.
                case 1: //host
                    if (_initList)
                    {
                        _initList = false;
                        CompletedDeviceListCount2++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sums the last energy values of a virtual device's members, adding or subtracting each by
        /// its behavior code from TableVirtualDeviceSet. Codes 2 and 3 name a nested virtual
        /// device, whose totals come from a recursive call and are added for 2 and subtracted for
        /// 3. For a real device, code 0 adds and any other code subtracts. The rates are computed
        /// last, from the final sums.
        /// </summary>
        private importexport VDRecursive(RecordVirtualDevice rvd)
        {
            // Keys are member ids and values behavior codes; being a dictionary, each member
            // appears once.
            Dictionary<int, int> deviceIdList = DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.GetDeviceIdBehaviorList(rvd.RecordId);

            importexport _importexport_VD = new importexport();
            // Every field starts at 0, the same value new importexport() already gives.
            _importexport_VD.__rateTotalCapacitive = _importexport_VD.__rateTotalInductive = 0;
            _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy = 0;
            _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalAppearedEnergy = 0;
            _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy = 0;
            _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalAppearedEnergy = 0;

            foreach (int deviceId in deviceIdList.Keys)
            {
                if (deviceIdList[deviceId] == 2 ||
                    deviceIdList[deviceId] == 3)
                {
                    // For codes 2 and 3 the key is looked up as a virtual device record id, not as
                    // a device id.
                    RecordVirtualDevice record = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(deviceId);
                    // The nested result carries its own rates, but only its energy sums are used;
                    // rates are recomputed below for this level.
                    importexport ie = VDRecursive(record);
                    if (deviceIdList[deviceId] == 2)
                    {
                        _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy + ie.__importTotalCapacitiveReactiveEnergy;
                        _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy + ie.__importTotalInductiveReactiveEnergy;
                        _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy + ie.__importTotalPositiveActiveEnergy;
                        _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy + ie.__importTotalAppearedEnergy;
                        _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy + ie.__exportTotalCapacitiveReactiveEnergy;
                        _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy + ie.__exportTotalInductiveReactiveEnergy;
                        _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy + ie.__exportTotalPositiveActiveEnergy;
                        _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy + ie.__exportTotalAppearedEnergy;
                    }
                    else
                    {
                        _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy - ie.__importTotalCapacitiveReactiveEnergy;
                        _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy - ie.__importTotalInductiveReactiveEnergy;
                        _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy - ie.__importTotalPositiveActiveEnergy;
                        _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy - ie.__importTotalAppearedEnergy;
                        _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy - ie.__exportTotalCapacitiveReactiveEnergy;
                        _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy - ie.__exportTotalInductiveReactiveEnergy;
                        _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy - ie.__exportTotalPositiveActiveEnergy;
                        _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy - ie.__exportTotalAppearedEnergy;
                    }
                }
                else if (_staticRowInfoList.Keys.Contains(deviceId) &&
                        _staticRowInfoList[deviceId] != null &&
                        _staticRowInfoList[deviceId].Row != null)
                {
                    DataGridViewRow DGVRow = _staticRowInfoList[deviceId].Row;

                    // Code 0 adds; every other code reaching this branch subtracts.
                    if (deviceIdList[deviceId] == 0)
                    {
                        _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy + (double)DGVRow.Cells[5].Value;
                        _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy + (double)DGVRow.Cells[6].Value;
                        _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy + (double)DGVRow.Cells[7].Value;
                        _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy + (double)DGVRow.Cells[8].Value;
                        _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy + (double)DGVRow.Cells[9].Value;
                        _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy + (double)DGVRow.Cells[10].Value;
                        _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy + (double)DGVRow.Cells[11].Value;
                        _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy + (double)DGVRow.Cells[12].Value;
                    }
                    else
                    {
                        _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy - (double)DGVRow.Cells[5].Value;
                        _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy - (double)DGVRow.Cells[6].Value;
                        _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy - (double)DGVRow.Cells[7].Value;
                        _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy - (double)DGVRow.Cells[8].Value;
                        _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy - (double)DGVRow.Cells[9].Value;
                        _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy - (double)DGVRow.Cells[10].Value;
                        _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy - (double)DGVRow.Cells[11].Value;
                        _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy - (double)DGVRow.Cells[12].Value;
                    }
                }
                else
                {
                    // A member not on screen is read from the database with __year; one with no
                    // object or no values contributes nothing.
                    IDatabaseDevice dbObject = Builder.CreateDatabaseDeviceObject(deviceId, __year);
                    if (dbObject != null)
                    {
                        ILastValues ilastValues = dbObject.GetLastValues();
                        if (ilastValues != null)
                        {
                            if (deviceIdList[deviceId] == 0)
                            {
                                _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy + ilastValues.ImportTotalCapacitiveReactiveEnergy;
                                _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy + ilastValues.ImportTotalInductiveReactiveEnergy;
                                _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy + ilastValues.ImportTotalPositiveActiveEnergy;
                                _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy + ilastValues.ImportTotalAppearedEnergy;
                                _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy + ilastValues.ExportTotalCapacitiveReactiveEnergy;
                                _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy + ilastValues.ExportTotalInductiveReactiveEnergy;
                                _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy + ilastValues.ExportTotalPositiveActiveEnergy;
                                _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy + ilastValues.ExportTotalAppearedEnergy;
                            }
                            else
                            {
                                _importexport_VD.__importTotalCapacitiveReactiveEnergy = _importexport_VD.__importTotalCapacitiveReactiveEnergy - ilastValues.ImportTotalCapacitiveReactiveEnergy;
                                _importexport_VD.__importTotalInductiveReactiveEnergy = _importexport_VD.__importTotalInductiveReactiveEnergy - ilastValues.ImportTotalInductiveReactiveEnergy;
                                _importexport_VD.__importTotalPositiveActiveEnergy = _importexport_VD.__importTotalPositiveActiveEnergy - ilastValues.ImportTotalPositiveActiveEnergy;
                                _importexport_VD.__importTotalAppearedEnergy = _importexport_VD.__importTotalAppearedEnergy - ilastValues.ImportTotalAppearedEnergy;
                                _importexport_VD.__exportTotalCapacitiveReactiveEnergy = _importexport_VD.__exportTotalCapacitiveReactiveEnergy - ilastValues.ExportTotalCapacitiveReactiveEnergy;
                                _importexport_VD.__exportTotalInductiveReactiveEnergy = _importexport_VD.__exportTotalInductiveReactiveEnergy - ilastValues.ExportTotalInductiveReactiveEnergy;
                                _importexport_VD.__exportTotalPositiveActiveEnergy = _importexport_VD.__exportTotalPositiveActiveEnergy - ilastValues.ExportTotalPositiveActiveEnergy;
                                _importexport_VD.__exportTotalAppearedEnergy = _importexport_VD.__exportTotalAppearedEnergy - ilastValues.ExportTotalAppearedEnergy;
                            }
                        }
                    }
                }
            }

            // Example: members A (code 0, active 100, capacitive 10) and B (code 1, active 40,
            // capacitive 2) give active 60 and capacitive 8, so the capacitive rate is 8/60*100 =
            // 13.33. With active 0 the rate is set to 0 instead of an infinite or NaN quotient.
            _importexport_VD.__rateTotalCapacitive = _importexport_VD.__importTotalPositiveActiveEnergy == 0 ? 0 : (_importexport_VD.__importTotalCapacitiveReactiveEnergy / _importexport_VD.__importTotalPositiveActiveEnergy) * 100;
            _importexport_VD.__rateTotalInductive = _importexport_VD.__importTotalPositiveActiveEnergy == 0 ? 0 : (_importexport_VD.__importTotalInductiveReactiveEnergy / _importexport_VD.__importTotalPositiveActiveEnergy) * 100;

            return _importexport_VD;
        }

        /// <summary>
        /// Appends one row per virtual device of this form's virtual range below the device rows.
        /// It does not clear the grid, so it relies on the device init fill having cleared it. Rows
        /// get no status color, status -1 and the record id in VirtualDeviceId.
        /// </summary>
        private void _FillDataGridViewByFolder_VD()
        {
            _rowInfoList_VD.Clear();

            // Tab 0 loads this list only for a nonzero folder, so it can be null here.
            if (_recordVirtualDeviceList == null)
                return;

            for (int index = _virtualStartIndex; index <= _virtualEndIndex; index++)
            {
                // Ends the method when the range runs past the loaded list.
                if (index >= _recordVirtualDeviceList.Count)
                    return;

                RecordVirtualDevice record = _recordVirtualDeviceList[index];

                importexport _importexport_VD = new importexport();
                // Totals are computed at build time, partly from device rows already in the shared
                // map.
                _importexport_VD = VDRecursive(record);

                DataGridViewRow row = new DataGridViewRow();

                row.CreateCells(dataGridViewDeviceList);
                // Both image cells show the unknown connection image.
                row.Cells[0].Value = Resources.deviceConnectionUnknown;
                row.Cells[1].Value = Resources.deviceConnectionUnknown;
                row.Cells[2].Value = record.Description;
                // Rates are rounded to two places here, so 13.3333 becomes 13.33; the energy sums
                // are stored unrounded.
                row.Cells[3].Value = Math.Round(_importexport_VD.__rateTotalCapacitive, 2);
                row.Cells[4].Value = Math.Round(_importexport_VD.__rateTotalInductive, 2);
                row.Cells[5].Value = _importexport_VD.__importTotalCapacitiveReactiveEnergy;
                row.Cells[6].Value = _importexport_VD.__importTotalInductiveReactiveEnergy;
                row.Cells[7].Value = _importexport_VD.__importTotalPositiveActiveEnergy;
                row.Cells[8].Value = _importexport_VD.__importTotalAppearedEnergy;
                row.Cells[9].Value = _importexport_VD.__exportTotalCapacitiveReactiveEnergy;
                row.Cells[10].Value = _importexport_VD.__exportTotalInductiveReactiveEnergy;
                row.Cells[11].Value = _importexport_VD.__exportTotalPositiveActiveEnergy;
                row.Cells[12].Value = _importexport_VD.__exportTotalAppearedEnergy;
                row.Cells[13].Value = null;
                row.Cells[14].Value = null;
                row.Cells[15].Value = null;
                row.Cells[16].Value = null;
                row.Cells[17].Value = null;
                row.Cells[18].Value = null;
                row.Cells[19].Value = null;
                row.Cells[20].Value = null;
                row.Cells[21].Value = null;
                row.Cells[22].Value = null;
                row.Cells[23].Value = null;
                row.Cells[24].Value = null;
                row.Cells[25].Value = null;
                row.Cells[26].Value = null;
                row.Cells[27].Value = null;
                row.Cells[28].Value = null;
                row.Cells[29].Value = Global.NO_DEVICE.ToString();
                // DeviceId holds NO_DEVICE, so the context menu and DeviceSelectionControl go by
                // VirtualDeviceId for this row.
                row.Cells[30].Value = Global.NO_DEVICE.ToString();
                row.Cells[31].Value = -1;
                // Cell 32 and RowInfo.Id both hold the virtual record id, used by the statistics
                // item and the update pass.
                row.Cells[32].Value = record.RecordId;

                dataGridViewDeviceList.Rows.Add(row);

                // The date is the build time; the update pass does not compare it.
                RowInfo rowInfo = new RowInfo(true, record.RecordId, DateTime.Now, row);

                _rowInfoList_VD.Add(rowInfo);

                dataGridViewDeviceList.Refresh();

                // The loading form advances once per virtual row, like the device fills.
                FormLoading.getInstance().IncreaseProgressValue();
            }
        }

        /// <summary>
        /// Every virtual row is recomputed on each update, since it has no access timestamp to
        /// compare. A row whose record was deleted is left as it is until the list is filled anew.
        /// </summary>
        private void _UpdateDataGridView_VD()
        {
            if (_rowInfoList_VD != null)
            {
                foreach (RowInfo rowInfo in _rowInfoList_VD)
                {
                    if (rowInfo.IsDevice)
                    {
                        // Looked up again on every pass, so a changed description also shows.
                        RecordVirtualDevice record = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(rowInfo.Id);
                        if (record == null)
                            continue;
                        importexport _importexport_VD = new importexport();
                        _importexport_VD = VDRecursive(record);

                        // Image cells are emptied on every update.
                        rowInfo.Row.Cells[0].Value = null;
                        rowInfo.Row.Cells[1].Value = null;
                        rowInfo.Row.Cells[2].Value = record.Description;
                        // Rates are written as computed, without the two-place rounding applied at
                        // build time.
                        rowInfo.Row.Cells[3].Value = _importexport_VD.__rateTotalCapacitive;
                        rowInfo.Row.Cells[4].Value = _importexport_VD.__rateTotalInductive;
                        rowInfo.Row.Cells[5].Value = _importexport_VD.__importTotalCapacitiveReactiveEnergy;
                        rowInfo.Row.Cells[6].Value = _importexport_VD.__importTotalInductiveReactiveEnergy;
                        rowInfo.Row.Cells[7].Value = _importexport_VD.__importTotalPositiveActiveEnergy;
                        rowInfo.Row.Cells[8].Value = _importexport_VD.__importTotalAppearedEnergy;
                        rowInfo.Row.Cells[9].Value = _importexport_VD.__exportTotalCapacitiveReactiveEnergy;
                        rowInfo.Row.Cells[10].Value = _importexport_VD.__exportTotalInductiveReactiveEnergy;
                        rowInfo.Row.Cells[11].Value = _importexport_VD.__exportTotalPositiveActiveEnergy;
                        rowInfo.Row.Cells[12].Value = _importexport_VD.__exportTotalAppearedEnergy;
                        rowInfo.Row.Cells[13].Value = null; //TotalCapacitivePower
                        rowInfo.Row.Cells[14].Value = null; //TotalInductivePower
                        rowInfo.Row.Cells[15].Value = null; //TotalActivePower
                        rowInfo.Row.Cells[16].Value = null; //SumAppearentPower
                        rowInfo.Row.Cells[17].Value = null; //Voltage1
                        rowInfo.Row.Cells[18].Value = null; //Voltage2
                        rowInfo.Row.Cells[19].Value = null; //Voltage3
                        rowInfo.Row.Cells[20].Value = null; //Current1
                        rowInfo.Row.Cells[21].Value = null; //Current2
                        rowInfo.Row.Cells[22].Value = null; //Current3
                        rowInfo.Row.Cells[23].Value = null; //CosPhi1
                        rowInfo.Row.Cells[24].Value = null; //CosPhi2
                        rowInfo.Row.Cells[25].Value = null; //CosPhi3
                        rowInfo.Row.Cells[26].Value = null; //NumberOfAlarm
                        rowInfo.Row.Cells[27].Value = null; //NumberOfWarning
                        rowInfo.Row.Cells[28].Value = null; //NumberOfTick
                        rowInfo.Row.Cells[29].Value = Global.NO_DEVICE.ToString();
                        rowInfo.Row.Cells[30].Value = Global.NO_DEVICE.ToString();
                        // Cell 32 is not rewritten, so it keeps the virtual record id set at build
                        // time.
                        rowInfo.Row.Cells[31].Value = -1;

                        // Repaints after each recomputed row.
                        dataGridViewDeviceList.Refresh();
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A right click on a data row selects it before the menu opens, so the Opening handler and
        /// the actions read the clicked row; with MultiSelect off this replaces the earlier
        /// selection. RowIndex -1 is the column header.
        /// </summary>
        private void dataGridViewDeviceList_CellMouseDown(Object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex != -1)
            {
                dataGridViewDeviceList.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// Every item starts disabled, so the menu still opens but does nothing unless exactly one
        /// row is selected. Item indices follow the designer order of contextMenuStrip1.Items, so
        /// reordering that list changes which item each index enables.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripItem item in contextMenuStrip1.Items)
                item.Enabled = false;

            if (dataGridViewDeviceList.SelectedRows.Count == 1)
            {
                int device_id = -1;
                int folder_id = -1;
                int virtualDevice_id = -1;

                // These hidden cells are set on every row built in this form; a text that does not
                // parse leaves 0 from TryParse, which enables nothing below.
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["DeviceId"].Value.ToString(), out device_id);
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["FolderId"].Value.ToString(), out folder_id);
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["VirtualDeviceId"].Value.ToString(), out virtualDevice_id);

                // Device rows enable Connect, Statistics, and the update and delete pair with its
                // separator; event and alarm items follow only for one device type.
                if (device_id > 0)
                {
                    contextMenuStrip1.Items[0].Enabled = true;  //Connect

                    contextMenuStrip1.Items[1].Enabled = true; //Statistics

                    int device_type = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceType(device_id);

                    // Type 88503 unlocks the event and alarm items together with their separators
                    // at 2 and 5.
                    if (device_type == 88503)
                    {
                        contextMenuStrip1.Items[2].Enabled = true;            //toolStripSeparator8; //Event
                        contextMenuStrip1.Items[3].Enabled = true;            //eventViewToolStripMenuItem;
                        contextMenuStrip1.Items[4].Enabled = true;            //eventDefineToolStripMenuItem;
                        contextMenuStrip1.Items[5].Enabled = true;            //toolStripSeparator9; //Alarm
                        contextMenuStrip1.Items[6].Enabled = true;            //alarmViewToolStripMenuItem;
                        contextMenuStrip1.Items[7].Enabled = true;            //alarmDefineToolStripMenuItem;
                    }

                    contextMenuStrip1.Items[8].Enabled = true;    //toolStripSeparator10;
                    contextMenuStrip1.Items[9].Enabled = true;        //updateDeviceToolStripMenuItem;
                    contextMenuStrip1.Items[10].Enabled = true;        //deleteDeviceToolStripMenuItem;

                    // Visibility is not reset at the top, unlike Enabled, so the penalty pair
                    // keeps the visibility set by the last device row when a virtual row is
                    // opened.
                    if (device_type == 88111)
                    {
                        contextMenuStrip1.Items[11].Visible = true;            //toolStripSeparator1; 
                        contextMenuStrip1.Items[12].Visible = true;        //PenaltyControlToolStripMenuItem1;
                        contextMenuStrip1.Items[11].Enabled = true;            //toolStripSeparator1; 
                        contextMenuStrip1.Items[12].Enabled = true;        //PenaltyControlToolStripMenuItem1;
                    }
                    else
                    {
                        contextMenuStrip1.Items[11].Visible = false;            //toolStripSeparator1; 
                        contextMenuStrip1.Items[12].Visible = false;        //PenaltyControlToolStripMenuItem1;
                    }
                }
                else if (virtualDevice_id > 0)
                {
                    // Virtual rows get only Statistics, which opens the virtual device report for
                    // them.
                    contextMenuStrip1.Items[1].Enabled = true; //Statistics
                }
            }
        }

        /// <summary>
        /// Requires a single device row and ownership of the device. The update dialog is modal, so
        /// MDIParent.ChangeFlag is checked only after it closes; a set flag refills the object
        /// explorer and is cleared for the next change.
        /// </summary>
        internal void updateDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int device_id = DeviceSelectionControl();
            if (device_id != -1)
            {
                if (Utility.IsOwner(device_id))
                {
                    FormDeviceUpdate formDeviceUpdate = new FormDeviceUpdate(device_id);
                    formDeviceUpdate.ShowDialog();

                    if (MDIParent.ChangeFlag == true)
                    {
                        MDIParent.getInstance().FormObjectExplorer.FillExplorer();
                        MDIParent.ChangeFlag = false;
                    }
                }
                else
                    MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorized), Language.getInstance().GetString(NorvavanLanguage.Warning),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        internal void deleteDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int device_id = DeviceSelectionControl();
            if (device_id != -1)
            {
                if (Utility.IsOwner(device_id))
                {
                    DialogResult dr_confirm = MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.ConfirmDeviceDelete), Language.getInstance().GetString(NorvavanLanguage.Warning),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Deletion runs only on an explicit Yes; the removal itself is left to
                    // MainController.
                    if (dr_confirm == DialogResult.Yes)
                        MainController.getInstance().RemoveDevice(device_id);
                }
                else
                    MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedDeleteDevice), Language.getInstance().GetString(NorvavanLanguage.Warning),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Connect needs the same ownership check as update and delete.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int device_id = DeviceSelectionControl();
            if (device_id != -1)
            {
                if (Utility.IsOwner(device_id))
                    MainController.getInstance().ConnectDevice(device_id);
                else
                    MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedConnectDevice), Language.getInstance().GetString(NorvavanLanguage.Warning),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reads the selection directly rather than through DeviceSelectionControl, so virtual rows
        /// are accepted. A device row needs FolderId and VirtualDeviceId to parse as -1; a virtual
        /// row needs DeviceId and FolderId at -1. Any failure, including no selected row, is caught
        /// and logged.
        /// </summary>
        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int device_id = -1;
                int folder_id = -1;
                int virtualDevice_id = -1;

                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["DeviceId"].Value.ToString(), out device_id);
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["FolderId"].Value.ToString(), out folder_id);
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["VirtualDeviceId"].Value.ToString(), out virtualDevice_id);

                if (device_id > 0 && folder_id == -1 && virtualDevice_id == -1)
                {
                    // The form comes from Builder.CreateFormStatistic and is shown modeless.
                    Form form = Builder.CreateFormStatistic(device_id);
                    form.Show();
                }
                else if (device_id == -1 && folder_id == -1 && virtualDevice_id > 0)
                {
                    FormVirtualDeviceReport formVirtualDeviceReport = new FormVirtualDeviceReport(virtualDevice_id);
                    formVirtualDeviceReport.Show();
                }
            }
            catch (Exception ex)
            {
                // Logged with id -1, since the ids are local to the try block.
                Logger.getInstance().Error(-1, NorvavanLanguage.FormDeviceList_StatisticsToolStripMenuItem_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }

        /// <summary>
        /// Viewing needs no ownership, only a device row of type 88503; other types get a warning
        /// and an absent detail record shows nothing. device_id is declared outside the try so the
        /// log entry carries the id once it has been read, -1 before that.
        /// </summary>
        private void eventViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int device_id = -1;
            try
            {
                device_id = DeviceSelectionControl();
                if (device_id != -1)
                {
                    RecordDeviceDetail0 rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device_id);
                    if (rdd0 != null)
                    {
                        if (rdd0.DeviceType == 88503)
                        {
                            FormEventViewerEA formEventViewer = new FormEventViewerEA(device_id);
                            formEventViewer.Show();
                        }
                        else
                            MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedCandidate), Language.getInstance().GetString(NorvavanLanguage.Warning),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(device_id, NorvavanLanguage.FormDeviceList_eventViewToolStripMenuItem_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }

        /// <summary>
        /// Defining events needs ownership and type 88503; the define dialog is modal, while the
        /// viewer is modeless.
        /// </summary>
        private void eventDefineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int device_id = -1;
            try
            {
                device_id = DeviceSelectionControl();
                if (device_id != -1)
                {
                    if (Utility.IsOwner(device_id))
                    {
                        RecordDeviceDetail0 rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device_id);
                        if (rdd0 != null)
                        {
                            if (rdd0.DeviceType == 88503)
                            {
                                FormEventDefineEA formEventDefine = new FormEventDefineEA(device_id);
                                formEventDefine.ShowDialog();
                            }
                            else
                                MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedCandidateEvent), Language.getInstance().GetString(NorvavanLanguage.Warning),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                        MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedSetEventDefine), Language.getInstance().GetString(NorvavanLanguage.Warning),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(device_id, NorvavanLanguage.FormDeviceList_eventDefineToolStripMenuItem_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the event viewer for alarms: no ownership check, type 88503 required, other
        /// types warned.
        /// </summary>
        private void alarmViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int device_id = -1;
            try
            {
                device_id = DeviceSelectionControl();
                if (device_id != -1)
                {
                    RecordDeviceDetail0 rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device_id);
                    if (rdd0 != null)
                    {
                        if (rdd0.DeviceType == 88503)
                        {
                            FormAlarmViewerEA formAlarmViewer = new FormAlarmViewerEA(device_id);
                            formAlarmViewer.Show();
                        }
                        else
                            MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedCandidateGateway), Language.getInstance().GetString(NorvavanLanguage.Warning),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(device_id, NorvavanLanguage.FormDeviceList_alarmViewToolStripMenuItem_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }

        /// <summary>
        /// Mirrors event definition for alarms: ownership and type 88503 required, with a modal
        /// dialog.
        /// </summary>
        private void alarmDefineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int device_id = -1;

            try
            {
                device_id = DeviceSelectionControl();
                if (device_id != -1)
                {
                    if (Utility.IsOwner(device_id))
                    {
                        RecordDeviceDetail0 rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device_id);
                        if (rdd0 != null)
                        {
                            if (rdd0.DeviceType == 88503)
                            {
                                FormAlarmDefinitionEA formAlarmDefine = new FormAlarmDefinitionEA(device_id);
                                formAlarmDefine.ShowDialog();
                            }
                            else
                                MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedCandidateGatewayAlarm), Language.getInstance().GetString(NorvavanLanguage.Warning),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                        MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.NotAuthorizedSetAlarmDefine), Language.getInstance().GetString(NorvavanLanguage.Warning),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(device_id, NorvavanLanguage.FormDeviceList_alarmDefineToolStripMenuItem_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }

        /// <summary>
        /// Returns the DeviceId of the single selected row, or -1 after a warning when zero or
        /// several rows are selected or the row's FolderId is not -1. When the DeviceId text does
        /// not parse, TryParse leaves 0, so 0 is returned rather than -1.
        /// </summary>
        private int DeviceSelectionControl()
        {
            int device_id = -1, folder_id = -1;

            if (dataGridViewDeviceList.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.SelectSingleDevice), Language.getInstance().GetString(NorvavanLanguage.Warning), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return device_id;
            }

            // Any FolderId other than -1 marks a row that is not a device; the same warning is
            // shown.
            int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["FolderId"].Value.ToString(), out folder_id);

            if (folder_id != -1)
                MessageBox.Show(Language.getInstance().GetString(NorvavanLanguage.SelectSingleDevice), Language.getInstance().GetString(NorvavanLanguage.Warning), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                int.TryParse(dataGridViewDeviceList.SelectedRows[0].Cells["DeviceId"].Value.ToString(), out device_id);

            return device_id;
        }

        /// <summary>
        /// Sets header and menu texts from the current language; the two rate headers are built as
        /// reactive over active with a (C) or (I) suffix. It writes only text, leaving widths and
        /// visibility to SetDataGridViewColumns.
        /// </summary>
        public void SetText()
        {
            this.Description.HeaderText = Language.getInstance().GetString(NorvavanLanguage.FormDeviceList_SetText_Description);
            this.CapacitiveRate.HeaderText = Language.getInstance().GetString(NorvavanLanguage.TotalRateReactivePower) + " / " +
                Language.getInstance().GetString(NorvavanLanguage.TotalActivePower) + " (C)";
            this.InductiveRate.HeaderText = Language.getInstance().GetString(NorvavanLanguage.TotalRateReactivePower) + " / " +
                Language.getInstance().GetString(NorvavanLanguage.TotalActivePower) + " (I)";
            this.Alarm.HeaderText = Language.getInstance().GetString(NorvavanLanguage.Alarm);
            this.Warning.HeaderText = Language.getInstance().GetString(NorvavanLanguage.Warning);
            this.Normal.HeaderText = Language.getInstance().GetString(NorvavanLanguage.Normal);

            this.connectToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_connectToolStripMenuItem_Click);
            this.statisticsToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.DeviceListControl_contextMenuStripDevice_statisticsToolStripMenuItem);
            this.eventViewToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_EventViewToolStripMenuItem);
            this.eventDefineToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_EventDefineToolStripMenuItem);
            this.alarmViewToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_AlarmViewToolStripMenuItem);
            this.alarmDefineToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_AlarmDefineToolStripMenuItem);
            this.updateDeviceToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.DeviceListControl_contextMenuStripDevice_updateDeviceToolStripMenuItem);
            this.deleteDeviceToolStripMenuItem.Text = Language.getInstance().GetString(NorvavanLanguage.DeviceListControl_contextMenuStripDevice_deleteDeviceToolStripMenuItem);
            this.PenaltyControlToolStripMenuItem1.Text = Language.getInstance().GetString(NorvavanLanguage.MDIParent_ObjectExplorer_PenaltyControlToolStripMenuItem);
        }

        /// <summary>
        /// Needs ownership and type 88111; without either nothing opens and no warning is shown.
        /// The form opens modeless with the device id and 1.
        /// </summary>
        private void PenaltyControlToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int device_id = -1;
            try
            {
                device_id = DeviceSelectionControl();
                if (device_id != -1)
                {
                    if (Utility.IsOwner(device_id))
                    {
                        RecordDeviceDetail0 rdd0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device_id);
                        if (rdd0 != null)
                        {
                            if (rdd0.DeviceType == 88111)
                            {
                                FormPenaltyControl formPenaltyCA = new FormPenaltyControl(device_id, 1);
                                formPenaltyCA.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(device_id, NorvavanLanguage.FormDeviceList_PenaltyControlToolStripMenuItem1_Click, NorvavanLanguage.FormDeviceList_Class_Name, ex.Message);
            }
        }
        #endregion
    }
}
