using System;
using System.Collections.Generic;
using System.Linq;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    /// <summary>
    /// A new master database with its root folder and this host, and the steps by which the program
    /// adds and polls devices served by device stand-ins; the devices are removed afterwards.
    /// </summary>
    public abstract class DeviceTestBase : IDisposable
    {
        protected static readonly DateTime Never = new DateTime(2000, 1, 1);
        protected readonly DatabaseDeviceMaster master;
        private readonly List<DeviceStandIn> standIns = new List<DeviceStandIn>();
        protected readonly int rootFolder;

        protected DeviceTestBase()
        {
            StandIn.UseSqlServer();
            master = DatabaseDeviceMaster.getInstance();
            // EA alarms would otherwise show a message box for 10 s.
            SettingAppearance.getInstance().AlarmNotification = false;
            RemoveDevices();
            if (master.Exist()) master.Delete();
            master.Create();
            master.CreateTables();
            master.tableFolders.AddRecord(new RecordFolders("Root", 0, 1));
            master.tableHost.AddRecord(new RecordHost(RecordHost.GetMacAddress(), RecordHost.GetMachineName(), ""));
            rootFolder = master.tableFolders.GetRecords(0).Single().RecordId;
        }

        public virtual void Dispose()
        {
            RemoveDevices();
            foreach (DeviceStandIn standIn in standIns) standIn.Dispose();
        }

        protected DeviceStandIn Start(string type)
        {
            DeviceStandIn device = new DeviceStandIn(type);
            standIns.Add(device);
            return device;
        }

        /// <summary>
        /// The steps of FormDeviceAdd: btnTest_Click on an Ethernet device, then btnSave_Click.
        /// </summary>
        protected IDevice Add(string type, int port)
        {
            RecordDeviceDetail0 rdd0 = new RecordDeviceDetail0(1, "", "127.0.0.1", port, 9600, 1, 0, 0);
            Assert.True(new DeviceController().AddressConflinct(rdd0));
            DeviceCommunicationV18 communication = new DeviceCommunicationV18(rdd0);
            int[] list = communication.ReadHeader();
            Assert.NotNull(list);
            Assert.True(communication.WriteDeviceId((list[6] << 16) + list[7]));
            Assert.Equal(new[] { 0x0365, 0x1D0C }, list.Take(2));
            rdd0.DeviceType = (list[2] << 16) + list[3];
            rdd0.ModbusVersion = Builder.ModelFinder(list[5], rdd0.DeviceType).ProgramVersion;

            DateTime now = DateTime.Now;
            DeviceInfo info = new DeviceInfo(rdd0, new RecordDeviceDetail1(type + " device", rootFolder),
                new RecordDeviceDetail2(15, now, Never, Never, now, 0, 1),
                new RecordDeviceDetail3(0, 0, 0, 0, 0), new RecordDeviceDatabaseFile(now.Year, now));
            IDevice device = type == "V18" ? new DeviceV18(info) : type == "V12" ? (IDevice)new DeviceV12(info) : new DeviceEA(info);
            DeviceController.AddDevice(device);
            return device;
        }

        /// <summary>
        /// One polling pass on the device object the program builds for it.
        /// </summary>
        protected static IDevice Poll(int id)
        {
            IDevice device = Builder.CreateDeviceObject(id);
            device.Run();
            Assert.True(device.IsCompleted);
            return device;
        }

        private void RemoveDevices()
        {
            if (master.Exist())
                foreach (RecordDeviceDetail0 device in master.tableDevicesDetails0.GetAllRecords() ?? new List<RecordDeviceDetail0>())
                    DeviceController.RemoveDevice(device.Id);
        }
    }
}
