using System;
using vAr0eumD3OthEj5Unr;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// Loads and saves the licence record (with the custom value) through the licence provider's
    /// storage: a file in CommonApplicationData, a file beside the assembly, and HKCU.
    /// </summary>
    internal static class LicenseStore
    {
        internal static readonly object SyncRoot = new object();

        internal class CustomData
        {
            internal TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq Record;

            public CustomData()
            {
                Record = new TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq();
            }

            public string Value
            {
                get { return Record.CustomValue; }
                set { Record.CustomValue = value; }
            }
        }

        /// <summary>
        /// Derives the storage names from this machine (GetProtectedHardwareId); with true they are
        /// set for the loads and saves that follow.
        /// </summary>
        internal static void Initialize(bool overWriteMachineID)
        {
            TusGwQPYVSjIs6xc4Y.GetProtectedHardwareId(overWriteMachineID);
        }

        internal static void LoadFromFile(ref CustomData data, string folder, bool includeShared)
        {
            TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq record = data == null ? null : data.Record;
            TusGwQPYVSjIs6xc4Y.acoJlRRgXM(ref record, folder, includeShared);
            Take(ref data, record);
        }

        internal static void LoadFromType(ref CustomData data, Type ownerType, string fileName)
        {
            TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq record = data == null ? null : data.Record;
            TusGwQPYVSjIs6xc4Y.d1oJ2Sr58Z(ref record, ownerType, fileName);
            Take(ref data, record);
        }

        /// <summary>
        /// Reads the record under the storage name, then, when includeShared, the shared copy.
        /// </summary>
        internal static void LoadFromRegistry(ref CustomData data, string rootPath, bool includeShared)
        {
            TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq record = data == null ? null : data.Record;
            TusGwQPYVSjIs6xc4Y.u5WJQFXkrt(ref record, rootPath, TusGwQPYVSjIs6xc4Y.Dp3v4e17x0);
            if (includeShared)
            {
                TusGwQPYVSjIs6xc4Y.u5WJQFXkrt(ref record, rootPath, TusGwQPYVSjIs6xc4Y.C2gvvVk4Ou);
            }
            Take(ref data, record);
        }

        internal static void Save(ref CustomData data, Type ownerType, bool includeShared, string fileName)
        {
            TusGwQPYVSjIs6xc4Y.EGNJ3B7iNW(ref data.Record, ownerType, includeShared, fileName);
        }

        // A record found by a load becomes (or replaces) the data's record.
        private static void Take(ref CustomData data, TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq record)
        {
            if (record == null)
            {
                return;
            }
            if (data == null)
            {
                data = new CustomData();
            }
            data.Record = record;
        }
    }
}
