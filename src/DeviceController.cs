/*
 * Registers, checks, edits and removes tracked devices through the shared DatabaseDeviceMaster
 * tables and each device's own database. AddDevice stores the device's base details first to get
 * its id. It then builds a database object for the device type, copies the details into it, links
 * the device to this machine's host row, adds a request row and writes the id back to the device.
 * RemoveDevice undoes this across the master tables and deletes each per-device database listed
 * for the device. The AddressConflinct overloads test link settings against stored devices, and
 * UpdateDevice writes back one edited set of details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvavan.Tracking;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds no state of its own; every method reaches storage only through the
    /// DatabaseDeviceMaster and Logger singletons.
    /// </summary>
    public class DeviceController
    {
        public DeviceController()
        {
        }
        /// <summary>
        /// Test for conflicting addresses, checks all addresses against itself including all IPs
        /// and ModbusVersion
        /// </summary>
        /// <param name="recordDeviceDetail0">The record is used.</param>
        /// <returns></returns>
        public bool AddressConflinct(RecordDeviceDetail0 recordDeviceDetail0)
        {
            // Starts as true, meaning no clash; any path that never sets false reports no clash,
            // including an IpSelection other than 0 or 1.
            bool result = true;
            try
            {
                RecordDeviceDetail0 r = null;
                if (recordDeviceDetail0.IpSelection == 1)
                {
                    // For a network link a single matching row is fetched. It counts as a clash
                    // only if it belongs to a different device, so re-saving a device with
                    // unchanged settings passes.
                    r = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(recordDeviceDetail0.IpSelection, recordDeviceDetail0.ComAddress, recordDeviceDetail0.IpAddress, recordDeviceDetail0.Port, recordDeviceDetail0.DeviceOrder, recordDeviceDetail0.DeviceType, recordDeviceDetail0.BaudRate);
                    if (r != null && r.Id != recordDeviceDetail0.Id)
                        result = false;
                }
                else if (recordDeviceDetail0.IpSelection == 0)
                {
                    // For a serial link, every stored device with the same settings is fetched. A
                    // match counts as a clash only when it is another device attached to this
                    // workstation.
                    List<RecordDeviceDetail0> records = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecords(recordDeviceDetail0.IpSelection, recordDeviceDetail0.ComAddress, recordDeviceDetail0.IpAddress, recordDeviceDetail0.Port, recordDeviceDetail0.DeviceOrder, recordDeviceDetail0.DeviceType, recordDeviceDetail0.BaudRate);
                    // Key of this workstation's host row, found by its MAC address; it is looked
                    // up once, before the loop.
                    int Id = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId;
                    int hostId;
                    foreach (RecordDeviceDetail0 recordDevice in records)
                    {
                        hostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(recordDevice.Id);
                        // For example, a device with the same serial settings that is registered
                        // on another host is ignored, while a different device with those settings
                        // on this host sets false.
                        if (Id == hostId && recordDevice.Id != recordDeviceDetail0.Id)
                        {
                            result = false;
                            break;
                        }
                    }
                }

            }
            catch
            {
                // Any failure in the lookups, such as no host row for this machine, is reported as
                // a clash (false) rather than passed to the caller.
                result = false;
            }
            return result;
        }

        ///by abstraction
        public bool AddressConflinct(IDevice d, RecordDeviceDetail0 recordDeviceDetail0)
        {
            // Runs the same checks as the first overload, but the settings come from
            // recordDeviceDetail0 while the device's own identity comes from d.Info.rdd0.Id. The
            // settings can therefore be an edited copy that is not yet stored.
            bool result = true;
            try
            {
                if (recordDeviceDetail0.IpSelection == 1)
                {
                    RecordDeviceDetail0 r = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(recordDeviceDetail0.IpSelection, recordDeviceDetail0.ComAddress, recordDeviceDetail0.IpAddress, recordDeviceDetail0.Port, recordDeviceDetail0.DeviceOrder, recordDeviceDetail0.DeviceType, recordDeviceDetail0.BaudRate);
                    if (r != null && r.Id != d.Info.rdd0.Id)
                        result = false;
                }
                else if (recordDeviceDetail0.IpSelection == 0)
                {
                    List<RecordDeviceDetail0> records = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecords(recordDeviceDetail0.IpSelection, recordDeviceDetail0.ComAddress, recordDeviceDetail0.IpAddress, recordDeviceDetail0.Port, recordDeviceDetail0.DeviceOrder, recordDeviceDetail0.DeviceType, recordDeviceDetail0.BaudRate);
                    int Id = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId;
                    int hostId;
                    foreach (RecordDeviceDetail0 recordDevice in records)
                    {
                        hostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(recordDevice.Id);
                        // As in the overload above, the serial branch also skips the device's own
                        // row. Otherwise an unchanged serial device would clash with itself.
                        if (Id == hostId && recordDevice.Id != d.Info.rdd0.Id)
                        {
                            result = false;
                            break;
                        }
                    }
                }

            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Adds device database information. Information from d.Info(...).
        /// </summary>
        /// <param name="d">If device information ia unknown: Info.rdd0;Info.rdd1;Info.rdd2;Info.rdd3;Info.rddf;</param>
        static public void AddDevice(IDevice d)
        {
            try
            {
                // The base details row is stored first because its returned key becomes the device
                // id used by every later row and link.
                int deviceId = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.AddRecord(d.Info.rdd0);

                // Hands the new id to the device before its other detail records are written.
                d.SetDeviceId(deviceId);
                IDatabaseDevice deviceObject = null;
                // Picks the per-device database class from the device type; TD88503 and TD88506
                // both map to DatabaseDeviceEA.
                if (d.Info.rdd0.DeviceType == Devicetypes.TD88111_DEVICE_TYPE)
                    deviceObject = new DatabaseDeviceV18(d.Info.rddf);
                else if (d.Info.rdd0.DeviceType == Devicetypes.TD88100_DEVICE_TYPE)
                    deviceObject = new DatabaseDeviceV12(d.Info.rddf);
                else if (d.Info.rdd0.DeviceType == Devicetypes.TD88503_DEVICE_TYPE)
                    deviceObject = new DatabaseDeviceEA(d.Info.rddf);
                else if (d.Info.rdd0.DeviceType == Devicetypes.TD88506_DEVICE_TYPE)
                    deviceObject = new DatabaseDeviceEA(d.Info.rddf);
                else if (d.Info.rdd0.DeviceType == 88498)
                    deviceObject = new DatabaseDeviceM01(d.Info.rddf);

                // For an unmatched device type the method returns quietly here. The base details
                // row from the first step stays stored, and no other record is written.
                if (deviceObject == null)
                    return;
                // The device's own database and its tables are set up before any row is copied
                // into them.
                deviceObject.Create();
                deviceObject.CreateTables();
                DatabaseDeviceMaster.getInstance().tableDevicesDetails1.AddRecord(d.Info.rdd1);
                DatabaseDeviceMaster.getInstance().tableDevicesDetails2.AddRecord(d.Info.rdd2);
                DatabaseDeviceMaster.getInstance().tableDevicesDetails3.AddRecord(d.Info.rdd3);
                DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.AddRecord(d.Info.rddf);
                // Links the new device to this machine's host row, found by MAC address;
                // RemoveDevice later deletes this link by device id.
                DatabaseDeviceMaster.getInstance().tableHostDevice.AddRecord(new RecordHostDevice(DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId, deviceId));
                Logger.getInstance().Info(-1, "Tracker", "Device Controller", string.Format("Adding tracking capability for Host {0} for Device {1}", DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId, deviceId));
                // Adds a request row for the new device with the byte value 0.
                DatabaseDeviceMaster.getInstance().tableDeviceRequest.AddRecord(new RecordDeviceRequest(deviceId, (byte)0));

                // Copies the details into the device's own database. The detail 1–3 rows are added
                // while the device id is set to 1, and the master id is restored right after for
                // the remaining steps and the caller.
                deviceObject.tableDevicesDetails0.AddRecord(d.Info.rdd0);
                d.SetDeviceId(1);
                deviceObject.tableDevicesDetails1.AddRecord(d.Info.rdd1);
                deviceObject.tableDevicesDetails2.AddRecord(d.Info.rdd2);
                deviceObject.tableDevicesDetails3.AddRecord(d.Info.rdd3);
                d.SetDeviceId(deviceId);
                DeviceCommunicationV18 dc = new DeviceCommunicationV18(d.Info.rdd0);
                // Writes the master id into the device itself through a DeviceCommunicationV18
                // built from the base details, whatever the device type.
                dc.WriteDeviceId(deviceId);
            }
            catch (Exception ex)
            {
                // Failures are logged under id -1 and rethrown; rows stored before the failure
                // remain in place.
                Logger.getInstance().log(-1, "AddDevice", ex.Message);
                throw ex;
            }
        }

        public static bool RemoveDevice(int deviceId)
        {
            bool bRet = false;
            try
            {
                // The base record is read before its row is deleted because it is needed later to
                // build each device database object.
                RecordDeviceDetail0 record = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
                DatabaseDeviceMaster.getInstance().tableTodo.DeleteRecords(deviceId);


                DatabaseDeviceMaster.getInstance().tableDevicesDetails0.DeleteRecord(deviceId);
                DatabaseDeviceMaster.getInstance().tableDevicesDetails1.DeleteRecord(deviceId);
                DatabaseDeviceMaster.getInstance().tableDevicesDetails2.DeleteRecord(deviceId);
                DatabaseDeviceMaster.getInstance().tableDevicesDetails3.DeleteRecord(deviceId);
                DatabaseDeviceMaster.getInstance().tableDeviceRequest.DeleteRecordByDeviceId(deviceId);
                DatabaseDeviceMaster.getInstance().tableEmailDevice.DeleteRecordsByDeviceId(deviceId);
                DatabaseDeviceMaster.getInstance().tableHostDevice.DeleteRecordByDeviceId(deviceId);
                DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.DeleteRecordsByDeviceId(deviceId);
                // Once the master rows are gone, each database-file entry for the device is turned
                // into a database object whose Delete is called. Entries for which the builder
                // returns null are skipped.
                List<RecordDeviceDatabaseFile> list = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(deviceId);
                if (list != null)
                {
                    IDatabaseDevice deviceObject;

                    foreach (RecordDeviceDatabaseFile r in list)
                    {
                        deviceObject = Builder.CreateDatabaseDeviceObject(record, r);
                        if (deviceObject != null)
                            deviceObject.Delete();
                    }
                }
                // File entries are removed only after every device database listed in them has
                // been deleted.
                DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.DeleteRecords(deviceId);

                bRet = true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().log(deviceId, "RemoveDevice", ex.Message);
                bRet = false;
                // On failure the file entries are still removed in a nested try. A second error
                // there is only logged, and the method returns false either way.
                try
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.DeleteRecords(deviceId);
                }
                catch (Exception ax)
                {
                    Logger.getInstance().log(deviceId, "RemoveDevice delete database file entries", ax.Message);
                }

            }
            return bRet;
        }
        /// <summary>
        /// There are 4 device detail tables, each is used in their specific dialogs, this abstraction updates those 4.
        /// </summary>
        /// <param name="d">This device</param>
        ///<param name="iTable">The set to update, 0 base 0;1;2;3</param>
        public void UpdateDevice(IDevice d, int iTable)
        {
            try
            {
                // Set 0 writes both the base details and details3; iTable 3 or any other value
                // falls to default and writes nothing.
                switch (iTable)
                {
                    case 0:
                        DatabaseDeviceMaster.getInstance().tableDevicesDetails0.UpdateRecord(d.Info.rdd0);
                        DatabaseDeviceMaster.getInstance().tableDevicesDetails3.UpdateRecord(d.Info.rdd3);
                        break;
                    case 1:
                        DatabaseDeviceMaster.getInstance().tableDevicesDetails1.UpdateRecord(d.Info.rdd1);
                        break;
                    case 2:
                        DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(d.Info.rdd2);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Update failures reach the caller without being logged here.
                throw ex;
            }
        }
    }
}
