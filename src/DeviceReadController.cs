/*
 * Keeps a process-wide list of the device ids being read, so callers can claim a device before
 * reading and release it afterwards. A single instance is created lazily with a double-checked
 * lock, and every list access locks the list itself. The list allows duplicates, and each remove
 * drops only one occurrence.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    public class DeviceReadController
    {
        List<Int32> busyDeviceList;
        private static DeviceReadController _instance = null;
        private static object obj = new object();
        private DeviceReadController() 
        {
            busyDeviceList = new List<int>();
        }
        /// <summary>
        /// The second null check inside the lock stops two threads that both saw null from creating
        /// separate instances.
        /// </summary>
        public static DeviceReadController getInstance()
        {
            if (_instance == null)
            {
                lock (obj)
                {
                    if (_instance == null)
                    {
                        _instance = new DeviceReadController();
                    }
                }
            }
            return _instance;
        }
        public void AddDevice(Int32 deviceId)
        {
            lock (busyDeviceList)
                busyDeviceList.Add(deviceId);
        }
        public void RemoveDevice(Int32 deviceId)
        {
            lock(busyDeviceList)
                busyDeviceList.Remove(deviceId);
        }
        public Boolean Contains(Int32 deviceId)
        {
            Boolean result;
            lock (busyDeviceList)
                result = busyDeviceList.Contains(deviceId);
            return result;
        }
        /// <summary>
        /// Returns true as soon as one id is busy. An empty list gives false.
        /// </summary>
        public Boolean Contains(List<Int32> deviceIds)
        {
            Boolean result = false;
            lock (busyDeviceList)
            {
                foreach (Int32 id in deviceIds)
                {
                    if (busyDeviceList.Contains(id))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false without adding anything when any of the other devices is busy. Otherwise
        /// it returns true, but adds deviceId only if the device's host id equals this machine's
        /// host record id, so true does not always mean the device was claimed. The database
        /// lookups run while the list is locked.
        /// </summary>
        public Boolean AddDevice2(List<Int32> otherDeviceIds, Int32 deviceId)
        {
            Boolean result = true;
            lock (busyDeviceList)
            {
                foreach (Int32 id in otherDeviceIds)
                {
                    if (busyDeviceList.Contains(id))
                    {
                        result = false;
                        break;
                    }
                }
                if (result)
                {
                    Int32 device1HostId = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(deviceId);
                    Int32 myHostId = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId;
                    if (device1HostId == myHostId)
                        busyDeviceList.Add(deviceId);
                }
            }
            return result;
        }
        /// <summary>
        /// Clears whichever of the other devices are busy and then removes one occurrence of
        /// deviceId, if it is in the list.
        /// </summary>
        public void RemoveDevice2(List<Int32> otherDeviceIds, Int32 deviceId)
        {
            lock (busyDeviceList)
            {
                foreach (Int32 id in otherDeviceIds)
                {
                    if (busyDeviceList.Contains(id))
                    {
                        busyDeviceList.Remove(id);
                    }
                }
                busyDeviceList.Remove(deviceId);
            }
        }
    }
}
