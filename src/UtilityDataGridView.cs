/*
 * Fills and refreshes a grid of the folders and devices of one location. FillDataGridViewByFolder
 * clears the grid and a parallel list of RowInfo entries, adds one row per folder and per device,
 * and then calls UpdateDataGridView. Each RowInfo holds its grid row and the access time of the
 * values it last showed, so a refresh reloads a device's values only when its recorded access time
 * is newer, and otherwise only updates its status icon. Folder rows get an icon and counts from
 * their alarm, warning and tick totals.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class UtilityDataGridView
    {
        private DataGridView dataGridViewDeviceList;
        private Utility util;

        /// <summary>
        /// One entry per grid row, in the same order; UpdateDataGridView walks this list, not the
        /// grid.
        /// </summary>
        List<RowInfo> _rowInfoList;
        int _startIndex, _endIndex, _deviceCount;

        public int StartIndex { get { return _startIndex; } set { _startIndex = value; } }
        public int EndIndex { get { return _endIndex; } set { _endIndex = value; } }
        public int DeviceCount { get { return _deviceCount; } set { _deviceCount = value; } }
        
        public UtilityDataGridView(DataGridView d)
        {
            _rowInfoList = new List<RowInfo>();
            dataGridViewDeviceList = d;

            util = new Utility();
        }

        /// <summary>
        /// One row for each folder under idLocation (FolderId set, DeviceId -1) and one for each
        /// device filed in it (FolderId -1, DeviceId set), then the values as UpdateDataGridView
        /// shows them.
        /// </summary>
        public void FillDataGridViewByFolder(int idLocation)
        {
            // Both are cleared together so no RowInfo keeps pointing at a removed row.
            dataGridViewDeviceList.Rows.Clear();
            _rowInfoList.Clear();
            foreach (RecordFolders folder in DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(idLocation))
            {
                AddRow(false, folder.RecordId, folder.Description, Properties.Resources.folder, folder.RecordId, Global.NO_DEVICE);
            }
            foreach (RecordDeviceDetail1 device in DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecords(idLocation))
            {
                RecordDeviceDetail0 record0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device.DeviceId);
                // The image is null when no detail record exists for the device.
                AddRow(true, device.DeviceId, device.Description, record0 == null ? null : Utility.GetDeviceImage(record0.DeviceType), Global.NO_DEVICE, device.DeviceId);
            }
            UpdateDataGridView();
        }

        /// <summary>
        /// Cell layout expected from the grid: 1 image, 2 description, 29 folder id and 30 device
        /// id as text, so it needs at least 31 columns. The date starts at DateTime.MinValue, so
        /// the first update finds any recorded access newer and loads the values.
        /// </summary>
        private void AddRow(bool isDevice, int id, string description, System.Drawing.Bitmap image, int folderId, int deviceId)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(dataGridViewDeviceList);
            row.Cells[1].Value = image;
            row.Cells[2].Value = description;
            row.Cells[29].Value = folderId.ToString();
            row.Cells[30].Value = deviceId.ToString();
            dataGridViewDeviceList.Rows.Add(row);
            _rowInfoList.Add(new RowInfo(isDevice, id, DateTime.MinValue, row));
        }

        public void FillDataGridViewByHost(int hostNumber)
        {
        }

        public void UpdateDataGridView()
        {
            DateTime now = DateTime.Now;
            foreach (RowInfo rinf in _rowInfoList)
            {
                if (rinf.IsDevice)
                {
                    RecordDeviceDetail2 device = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(rinf.Id);
                    // Values are reloaded only when the device's last successful access is later
                    // than the date stored for the row.
                    if (device!=null)
                        if (device.LastSuccessAccess>rinf.Date)
                        {
                            // Opens the device database for the current year.
                            IDatabaseDevice d = Builder.CreateDatabaseDeviceObject(rinf.Id, now.Year);
                            if (d == null)
                            {
                                // Clears the status icon and leaves the row date unchanged, so the
                                // next update tries again.
                                rinf.Row.Cells[0].Value = null;
                                continue;
                            }

                            ILastValues l = d.GetLastValues();
                            if (l == null)
                            {
                                rinf.Row.Cells[0].Value = null;
                                continue;
                            }

                            // The date comes from the last values, not the device record; if it is
                            // older than the device record, the next update reloads again.
                            rinf.Date = l.LastSuccessAccess;
                            rinf.Row.Cells[0].Value = l.DeviceConnectionStatusImage;
                            // Cells 3 to 12 hold rates and then import and export energy totals.
                            rinf.Row.Cells[3].Value = l.RateTotalCapacitive;
                            rinf.Row.Cells[4].Value = l.RateTotalInductive;
                            rinf.Row.Cells[5].Value = l.ImportTotalCapacitiveReactiveEnergy;
                            rinf.Row.Cells[6].Value = l.ImportTotalInductiveReactiveEnergy;
                            rinf.Row.Cells[7].Value = l.ImportTotalPositiveActiveEnergy;
                            rinf.Row.Cells[8].Value = l.ImportTotalAppearedEnergy;
                            rinf.Row.Cells[9].Value = l.ExportTotalCapacitiveReactiveEnergy;
                            rinf.Row.Cells[10].Value = l.ExportTotalInductiveReactiveEnergy;
                            rinf.Row.Cells[11].Value = l.ExportTotalPositiveActiveEnergy;
                            rinf.Row.Cells[12].Value = l.ExportTotalAppearedEnergy;
                        }
                        else
                        {
                            // No newer access: only the connection icon is refreshed and the shown
                            // values stay.
                            rinf.Row.Cells[0].Value = Utility.GetDeviceConnectionImage(device);
                        }
                    else
                        rinf.Row.Cells[0].Value = null; 
                }
                else
                {
                    int countAlarmFG = 0;
                    int countWarningFG = 0;
                    int countTickFG = 0;
                    // Counts start at zero and are filled through ref.
                    Utility.CalculateFolderStatus(rinf.Id,ref countAlarmFG,ref countWarningFG,ref countTickFG );
                    // Priority is alarm, then warning, then tick; e.g. 0 alarms, 2 warnings and 5
                    // ticks give folderWarning, and all zero give the plain folder icon.
                    rinf.Row.Cells[1].Value = countAlarmFG > 0 ? Properties.Resources.folderAlarm : countWarningFG > 0 ? Properties.Resources.folderWarning : countTickFG > 0 ? Properties.Resources.folderTick : Properties.Resources.folder;

                    // Cells 26 to 28 show the alarm, warning and tick counts used for the icon.
                    rinf.Row.Cells[26].Value = countAlarmFG;
                    rinf.Row.Cells[27].Value = countWarningFG;
                    rinf.Row.Cells[28].Value = countTickFG;

                }
            }
        }
          }
}
