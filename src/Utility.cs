using System;
using System.Collections.Generic;
using System.Text;
using Norvavan.Tracking.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Lookup and display helpers built on the DatabaseDeviceMaster tables.
    /// </summary>
    public class Utility
    {
        // Folder of the database backups under the path the user chooses.
        public const string BACKUP_FOLDER = "Backup";

        public Utility()
        {}

        public string FindFullDescriptionDevice(int id)
        {
            // First search in the devices list to find the location of the selected device
            RecordDeviceDetail1 record = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(id);
            RecordVirtualDevice record2 = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecord(id);
            // The device detail record is checked first, so an id found in both tables gets the
            // physical description. Virtual devices get a " (V)" suffix, and an unknown id gives
            // "".
            if (record != null) return (this.FindFullPath(record.FolderId) + record.Description);
            if (record2 != null) return (this.FindFullPath(record2.FolderId) + record2.Description + " (V)");

            return "";
        }
        /// <summary>
        /// Instance field that RecursivelyFindFullPath builds into. FindFullPath resets it on every
        /// call.
        /// </summary>
        private string path;
        public string FindFullPath(int id)
        {
            path = "";
            this.RecursivelyFindFullPath(id);
            return path;
        }
        private void RecursivelyFindFullPath(int id)
        {
            // Id 0 ends the walk. A folder id with no record also ends it, by recursing with 0.
            if (id == 0) return;

            RecordFolders record = DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(id);
            if (record != null)
            {
                // Each parent is prepended, so the result runs root first and ends in a backslash.
                // Folder "B" under root "A" gives "A\B\".
                path = record.Description + "\\" + path;
                RecursivelyFindFullPath(record.DependId);
            }
            else RecursivelyFindFullPath(0);
        }

        /// <summary>
        /// Adds to the caller's counters rather than resetting them, so callers must start them at
        /// the intended values. Covers the folder and all its descendants. Any exception is logged,
        /// and counts already added are kept.
        /// </summary>
        public static void CalculateFolderStatus(int id, ref int alarm, ref int on, ref int off)
        {
            try
            {
                RecordFolders recordFolder = DatabaseDeviceMaster.getInstance().tableFolders.GetRecord(id);
                List<RecordFolders> recordFolders = null;
                if (recordFolder != null) recordFolders = DatabaseDeviceMaster.getInstance().tableFolders.GetRecursivelyRecords(recordFolder.RecordId);

                if (recordFolders != null)
                {
                    // The folder itself is added to its descendants so its own devices are counted
                    // too.
                    recordFolders.Add(recordFolder);
                    foreach (RecordFolders rec in recordFolders)
                    {
                        var recordsDeviceDetail1 = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecords(rec.RecordId);
                        if (recordsDeviceDetail1 != null)
                        {
                            foreach (var record1 in recordsDeviceDetail1)
                            {
                                var record0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(record1.DeviceId);
                                if (record0.DeviceType == (int)DeviceTypeStrings.M700S || record0.DeviceType == (int)DeviceTypeStrings.M700V)
                                {
                                    IDatabaseDevice device = null;
                                    // Only the database file for the current calendar year is
                                    // consulted. A device without one adds to no counter.
                                    RecordDeviceDatabaseFile record4 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(record1.DeviceId, DateTime.Now.Year);
                                    if (record4 != null)
                                    {
                                        device = Builder.CreateDatabaseDeviceObject(record0, record4);
                                        if (device != null)
                                        {
                                            var record2 = device.tablePhaseAlarms.GetActiveRecords();
                                            var record3 = device.tableGlobalAlarms.GetLastRecord();
                                            // Each device adds to exactly one counter. An active
                                            // phase alarm wins over the last global alarm, which
                                            // wins over the energy status.
                                            if (record2 != null && device.tablePhaseAlarms.GetActiveRecords().Count != 0) alarm += 1;
                                            else if (record3 != null && record3.Active != 0) alarm += 1;
                                            else
                                            {
                                                var energies = device.tableEnergies.GetLastRecord();
                                                if (energies != null && energies.StatusTotal == (int)EnergiesStatus.State.Energy) on += 1;
                                                else off += 1;
                                            }
                                        }
                                    }
                                }
                                else if (record0.DeviceType == (int)DeviceTypeStrings.MGGateway || record0.DeviceType == (int)DeviceTypeStrings.DaikinInverter || record0.DeviceType == (int)DeviceTypeStrings.Book)
                                {
                                    // These device types always count as off.
                                    off += 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, DatabaseStrings.LogSource, FatalDescription.DataAccessError, e.Message);
            }
        }

        public static string Encrypt(string param)
        {
            if (param == null) return null;
            // Base64 of the ASCII bytes: "ab" becomes "YWI=". Non-ASCII characters become '?', so
            // only ASCII input round-trips through Decrypt.
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(param));
        }
        public static string Decrypt(string param)
        {
            if (param == null) return null;
            // Input that is not valid Base64 makes FromBase64String throw FormatException.
            return Encoding.ASCII.GetString(Convert.FromBase64String(param));
        }

        public static int GetDayCountInMonth(int year, int month)
        {
            int count = 0;
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    count = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                // Default shares the 30-day branch, so an out-of-range month such as 0 or 13
                // returns 30.
                default:
                    count = 30;
                    break;
                case 2:
                    if (IsLeapYear(year)) count = 29;
                    else count = 28;
                    break;
            }
            return count;
        }
        /// <summary>
        /// Gregorian rule: 2024 and 2000 are leap years, 1900 is not.
        /// </summary>
        public static bool IsLeapYear(int year)
        {
            if (year % 4 != 0) return false;
            if (year % 100 != 0) return true;
            return year % 400 == 0;
        }

        /// <summary>
        /// Offsets 0..7 map to unit labels, and any other offset gives "". GetUnit2 differs only at
        /// offsets 0 and 1.
        /// </summary>
        public static string GetUnit(int offset)
        {
            string unit = "";

            switch (offset)
            {
                case 0:
                    unit = "kWh";
                    break;
                case 1:
                    unit = "Set";
                    break;
                case 2:
                    unit = "hours";
                    break;
                case 3:
                    unit = "min";
                    break;
                case 4:
                    unit = "sec";
                    break;
                case 5:
                    unit = "hours";
                    break;
                case 6:
                    unit = "min";
                    break;
                case 7:
                    unit = "min";
                    break;
            }

            return unit;
        }

        public static string GetUnit2(int offset)
        {
            string unit = "";

            switch (offset)
            {
                case 0:
                    unit = "Wh";
                    break;
                case 1:
                    unit = "kWh";
                    break;
                case 2:
                    unit = "hours";
                    break;
                case 3:
                    unit = "min";
                    break;
                case 4:
                    unit = "sec";
                    break;
                case 5:
                    unit = "hours";
                    break;
                case 6:
                    unit = "min";
                    break;
                case 7:
                    unit = "min";
                    break;
            }

            return unit;
        }

        /// <summary>
        /// Same offsets as GetUnit, but resolved through Language. Unknown types give "".
        /// </summary>
        public static string GetUnitName(int unitType)
        {
            string unitName;

            unitName = "";
            switch (unitType)
            {
                case 0: unitName = Language.getInstance().GetString("kWh"); break;
                case 1: unitName = Language.getInstance().GetString("Set"); break;
                case 2: unitName = Language.getInstance().GetString("hours"); break;
                case 3: unitName = Language.getInstance().GetString("min"); break;
                case 4: unitName = Language.getInstance().GetString("sec"); break;
                case 5: unitName = Language.getInstance().GetString("hours"); break;
                case 6: unitName = Language.getInstance().GetString("min"); break;
                case 7: unitName = Language.getInstance().GetString("min"); break;
            }

            return unitName;
        }

        public static Bitmap GetDeviceImage(int type)
        {
            Bitmap bitmap = null;
            if (type == (int)DeviceTypeStrings.M700S) bitmap = Norvavan.Tracking.Properties.Resources.varkombi18;
            else if (type == (int)DeviceTypeStrings.M700V) bitmap = Norvavan.Tracking.Properties.Resources.varkombi12;
            else if (type == (int)DeviceTypeStrings.MGGateway) bitmap = Norvavan.Tracking.Properties.Resources.energy;
            else if (type == (int)DeviceTypeStrings.DaikinInverter) bitmap = Norvavan.Tracking.Properties.Resources.energy;
            else if (type == (int)DeviceTypeStrings.Book) bitmap = Norvavan.Tracking.Properties.Resources.multiser01;

            return bitmap;
        }

        public static Bitmap GetDeviceConnectionImage(RecordDeviceDetail2 record)
        {
            Bitmap bitmap = Norvavan.Tracking.Properties.Resources.deviceConnectionUnknown;
            if (record != null)
            {
                // The checks run in this order. A NextAccess more than 2 minutes in the past gives
                // unknown. A failure later than last success plus Interval minutes gives off.
                // Otherwise the result is on only while NextAccess is under 2×Interval minutes
                // ahead. With Interval 5 at 10:00, 10:08 is on and 10:11 is unknown.
                if (record.NextAccess < DateTime.Now.AddMinutes(-2))
                {
                    bitmap = Norvavan.Tracking.Properties.Resources.deviceConnectionUnknown;
                }
                else if (record.LastFailedAccess > record.LastSuccessAccess.AddMinutes(record.Interval))
                {
                    bitmap = Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                }
                else
                {
                    if (record.NextAccess < DateTime.Now.AddMinutes(2 * record.Interval)) bitmap = Norvavan.Tracking.Properties.Resources.deviceConnectionOn;
                    else bitmap = Norvavan.Tracking.Properties.Resources.deviceConnectionUnknown;
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Type 0 counts detail records in the folder, and folder 0 gives 0. Type 1 counts host
        /// devices in the folder, and folder 0 gives the total device count. Any other type gives
        /// 0.
        /// </summary>
        public static int GetDeviceCount(int type, int folderId)
        {
            int count = 0;

            if (type == 0)
            {
                if (folderId != 0) count = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecords(folderId).Count;
            }
            else if (type == 1)
            {
                if (folderId != 0) count = DatabaseDeviceMaster.getInstance().tableHostDevice.GetRecords(folderId).Count;
                else count = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecordCount();
            }

            return count;
        }

        public static int GetVirtualDeviceCount(int type, int folderId)
        {
            int count = 0;

            if (type == 0)
            {
                if (folderId != 0) count = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetRecordCount(folderId);
            }

            return count;
        }

        /// <summary>
        /// -1 means not yet found, so a failed host lookup is retried on the next call. A found id
        /// is cached for the process.
        /// </summary>
        private static int _myHostId = -1;

        public static int GetMyHostId()
        {
            if (_myHostId == -1)
            {
                var host = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress());
                if (host != null) _myHostId = host.RecordId;
            }
            return _myHostId;
        }

        public static bool IsReadInstantValues()
        {
            bool status = false;

            // A minimized main window never reads instant values, whatever columns are selected.
            if (MDIParent.FormWindowsState == FormWindowState.Minimized) return false;

            string[] columnTitles = new string[] { "Frequency", "Run Status", "Run Hours", "Production(day)", "Speed", "Warning", "Alarm" };
            foreach (string columnTitle in columnTitles)
            {
                if (SettingAppearance.getInstance().SelectedColumns.Contains(columnTitle)) { status = true; break; }
            }

            return status;
        }

        public static bool IsOwner(int id)
        {
            bool result = false;
            int hostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(id);
            // -1 from GetHostId means the device has no host, and it is never owned.
            if (hostId != -1) result = (hostId == Utility.GetMyHostId());

            return result;
        }

        static object __lockObject = new object();

        public static bool IsConflicted(RecordDeviceDetail0 record0, RecordDeviceDetail0 record01)
        {
            lock (__lockObject)
            {
                bool status = false;
                // Devices conflict only when they use the same IpSelection. Mode 0 compares
                // ComAddress, and any other mode compares IP address and port together.
                if (record0.IpSelection == record01.IpSelection)
                {
                    if (record0.IpSelection == 0)
                    {
                        if (record0.ComAddress == record01.ComAddress) status = true;
                    }
                    else
                    {
                        if (record0.IpAddress == record01.IpAddress
                            && record0.Port == record01.Port) status = true;
                    }
                }

                return status;
            }
        }

        public double GetEnergyCoefficient(int id)
        {
            double value = 0;
            var record0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(id);
            if (record0 != null)
            {
                if (record0.DeviceType == (int)DeviceTypeStrings.M700S)
                {
                    value = 0;
                }
                else if (record0.DeviceType == (int)DeviceTypeStrings.M700V)
                {
                    value = 0;
                }
                else if (record0.DeviceType == (int)DeviceTypeStrings.MGGateway)
                {
                    value = 0;
                }
                else if (record0.DeviceType == (int)DeviceTypeStrings.DaikinInverter)
                {
                    value = 0;
                }
                else if (record0.DeviceType == (int)DeviceTypeStrings.Book)
                {
                    value = 0;
                }
            }
            return value;
        }

        internal static List<DeviceDataDetails> GetDeviceList()
        {
            List<DeviceDataDetails> deviceList = new List<DeviceDataDetails>();

            try
            {
                var folders = DatabaseDeviceMaster.getInstance().tableFolders.GetAllRecords();
                // A null folder list is turned into an exception so it is reported through the
                // wrapper below.
                if (folders == null) throw new Exception("Table TableFolders is empty.");

                foreach (RecordFolders folder in folders)
                {
                    var devices = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecords(folder.RecordId);
                    foreach (RecordDeviceDetail1 device in devices)
                    {
                        DeviceDataDetails dd = new DeviceDataDetails();
                        dd.rec0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device.DeviceId);
                        dd.rec1 = device;

                        deviceList.Add(dd);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown under one message, with the cause kept as
                // InnerException.
                throw new Exception("Utility.GetDevcieList", e);
            }

            return deviceList;
        }
    }

    /// <summary>
    /// Pairs a device's detail0 and detail1 records. rec0 is whatever GetRecord returned for the
    /// device id.
    /// </summary>
    public class DeviceDataDetails
    {
        public RecordDeviceDetail0 rec0;
        public RecordDeviceDetail1 rec1;
    }
}
