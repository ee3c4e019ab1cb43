/*
 * Holds the terms of one license as plain state: an expiry date and day counts, execution,
 * runtime, global-time and instance limits, hardware-binding switches and a tolerance level,
 * server and floating-license settings, three status values and a sorted key/value list. Nearly
 * every property is a direct get/set of its own private field with no validation, and a limit, its
 * _Current counter and its _Enabled flag are never checked against one another here, so whatever
 * reads this object must apply them. Custom_Value is the exception: it keeps no field and goes to
 * LicenseStore on each access. The constructor runs SDK.Init before it fills in the defaults.
 */
using System;
using System.Collections;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// Only code in the same assembly can create one, because both the class and its constructor
    /// are internal.
    /// </summary>
    internal class License
    {
        /// <summary>
        /// Starts at the local time of construction, so a date lock that is enabled without ever
        /// setting ExpirationDate expires at the moment the object was made.
        /// </summary>
        private DateTime expiration_date;

        /// <summary>
        /// Each _lock flag pairs with one or more Int32 values below. All of them start as false
        /// and 0, and no setter compares them, so for example Executions_Current can pass
        /// Executions without any error here.
        /// </summary>
        private bool date_lock;
        private bool days_lock;
        private Int32 days_time;
        private Int32 days_time_current;
        private Int32 uses;
        private Int32 tolerancelevel;
        private Int32 uses_current;
        private bool uses_lock;
        private bool runtime_lock;
        private Int32 runtime_time;
        private bool globaltime_lock;
        private Int32 globaltime_time;
        private Int32 globaltime_current;
        private Int32 instances;
        private bool instances_lock;
        private bool custom_lock;
              
        private bool hardware_lock;
        /// <summary>
        /// Defaults to Settings.DefaultHardwareValue rather than null, but HardwareID can replace
        /// it with any string, null included.
        /// </summary>
        private String hid;
        /// <summary>
        /// Created empty in the constructor, so LicenseInformation is non-null until a caller
        /// assigns null.
        /// </summary>
        private SortedList key_n_value;

        /// <summary>
        /// Three separate status slots, each starting at the default value of LicenseStatus;
        /// setting one leaves the other two unchanged.
        /// </summary>
        private LicenseStatus status;
        private LicenseStatus statusa;
        private LicenseStatus statuse;

        private LicenseLocation location;

        private bool uselicenseserver;
        private String licenseserver;

        /// <summary>
        /// Backs both FloatingLicense_Enabled and FloatingLicense, so writing through either one
        /// changes what both return.
        /// </summary>
        private bool floatinglicense;
        private String floatinglicenseurl;

        private bool mainboard;
        private bool hdd;
        private bool cpu;
        private bool mac;
        private bool os;
        private bool bios;
        private bool locks;

        internal License()
        {
            // Runs first, so the SDK is set up before the rest of the constructor reads Settings
            // and calls into other types.
            IntelliLock.Licensing.SDK.Init();
            expiration_date = DateTime.Now;
            hid = IntelliLock.Licensing.Settings.DefaultHardwareValue;
            key_n_value = new SortedList();
            // Both server strings start from the same call with the same argument; after that,
            // LicenseServer and FloatingLicenseServiceURL change independently.
            licenseserver = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(463318);
            floatinglicenseurl = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(463318);
        }

        #region Floating License Management

        public Boolean FloatingLicense_Enabled
        {
            set
            {                
                floatinglicense = value;
            }
            get
            {
                return floatinglicense;
            }
        }   

        public String FloatingLicenseServiceURL
        {
            set
            {
                floatinglicenseurl = value;
            }
            get
            {
                return floatinglicenseurl;
            }
        }

        #endregion


        public LicenseStatus LicenseStatus
        {
            set
            {                
                status = value;
            }
            get
            {
                return status;
            }
        }

        public LicenseStatus LicenseStatus_ExternalAssembly
        {
            set
            {                
                statusa = value;
            }
            get
            {
                return statusa;
            }
        }
      
        public LicenseStatus LicenseStatus_HDD
        {
            set
            {                
                statuse = value;
            }
            get
            {
                return statuse;
            }
        }

        public LicenseLocation LicenseLocation
        {
            set
            {
                location = value;
            }
            get
            {
                return location;
            }
        }

        /// <summary>
        /// Only a flag; the server address lives in LicenseServer, and neither setter touches the
        /// other.
        /// </summary>
        public Boolean RequireLicenseServerValidation
        {
            set
            {
                uselicenseserver = value;
            }
            get
            {
                return uselicenseserver;
            }
        }
      
        /// <summary>
        /// Same field as FloatingLicense_Enabled, so the two properties can be used
        /// interchangeably.
        /// </summary>
        public Boolean FloatingLicense
        {
            set
            {
                floatinglicense = value;
            }
            get
            {
                return floatinglicense;
            }
        }

        public String LicenseServer
        {
            set
            {
                licenseserver = value;
            }
            get
            {
                return licenseserver;
            }
        }

        public DateTime ExpirationDate
        {
            set
            {
                expiration_date = value;
            }
            get
            {
                return expiration_date;
            }
        }

        public Boolean ExpirationDate_Enabled
        {
            set
            {
                date_lock = value;
            }
            get
            {
                return date_lock;
            }

        }

        public Boolean ExpirationDays_Enabled
        {
            set
            {
                days_lock = value;
            }
            get
            {
                return days_lock;
            }

        }

        /// <summary>
        /// Stored as given with no range check, so 0 or a negative count is kept unchanged.
        /// </summary>
        public Int32 ExpirationDays
        {
            set
            {
                days_time = value;
            }
            get
            {
                return days_time;
            }
        }

        /// <summary>
        /// Not derived from ExpirationDays or the date; it changes only when a caller assigns it.
        /// </summary>
        public Int32 ExpirationDays_Current
        {
            set
            {
                days_time_current = value;
            }
            get
            {
                return days_time_current;
            }
        }

        public Int32 Executions
        {
            set            
            {
                uses = value;
            }
            get
            {
                return uses;
            }
        }

        public Int32 Executions_Current
        {
            set
            {
                uses_current = value;
            }
            get
            {
                return uses_current;
            }
        }

        public Boolean Executions_Enabled
        {
            set
            {
                uses_lock = value;
            }
            get
            {
                return uses_lock;
            }
        }

        public Boolean Runtime_Enabled
        {
            set
            {
                runtime_lock = value;

            }
            get
            {
                return runtime_lock;
            }
        }

        /// <summary>
        /// Unlike executions, days and global time, the runtime limit has no _Current counterpart
        /// in this class.
        /// </summary>
        public Int32 Runtime
        {
            set
            {
                runtime_time = value;
            }
            get
            {
                return runtime_time;
            }
        }

        public Boolean GlobalTime_Enabled
        {
            set
            {
                globaltime_lock = value;
            }
            get
            {
                return globaltime_lock;
            }
        }

        public Int32 GlobalTime
        {   
            set
            {
                globaltime_time = value;
            }
            get
            {
                return globaltime_time;
            }
        }

        public Int32 GlobalTime_Current
        {
            set
            {
                globaltime_current = value;
            }
            get
            {
                return globaltime_current;
            }
        }

        /// <summary>
        /// Instances also has no counter here; only the limit and its flag are stored.
        /// </summary>
        public Int32 Instances
        {
            set
            {
                instances = value;
            }
            get
            {
                return instances;
            }
        }

        public Boolean Instances_Enabled
        {
            set
            {
                instances_lock = value;

            }
            get
            {
                return instances_lock;
            }
        }

        /// <summary>
        /// Only a flag; Custom_Value reads and writes storage whether or not it is set.
        /// </summary>
        public Boolean Custom_Enabled
        {
            set
            {
                custom_lock = value;
            }
            get
            {
                return custom_lock;
            }
        }

        /// <summary>
        /// Not cached: every get and set rebuilds the value from LicenseStore, so two reads can
        /// differ if storage changes between them, and each access costs a full load.
        /// </summary>
        public String Custom_Value
        {
            set
            {
                try
                {
                    // Holding SyncRoot across initialize, load and save stops another thread's
                    // store access from interleaving with this read-modify-write.
                    lock (LicenseStore.SyncRoot)
                    {
                        LicenseStore.Initialize(true);
                        LicenseStore.CustomData data = null;
                        // The single data variable goes by reference through the file, type and
                        // registry loaders in that order, so each loader receives whatever the
                        // earlier ones left in it.
                        LicenseStore.LoadFromFile(ref data, null, true);
                        LicenseStore.LoadFromType(ref data, GetType(), null);
                        LicenseStore.LoadFromRegistry(ref data, null, true);
                        // If no source produced data, a fresh CustomData is used so that the new
                        // value can still be saved.
                        if (data == null)
                        {
                            data = new LicenseStore.CustomData();
                        }
                        data.Value = value;
                        // Saves against this object's runtime type. Any exception from loading or
                        // saving is swallowed, so a failed set gives the caller no sign.
                        LicenseStore.Save(ref data, GetType(), true, null);
                    }
                }
                catch { }
            }
            get
            {
                try
                {
                    lock (LicenseStore.SyncRoot)
                    {
                        LicenseStore.Initialize(true);
                        LicenseStore.CustomData data = null;
                        LicenseStore.LoadFromFile(ref data, null, true);
                        LicenseStore.LoadFromType(ref data, GetType(), null);
                        LicenseStore.LoadFromRegistry(ref data, null, true);
                        // When nothing was loaded, the getter returns the Value of a new
                        // CustomData instead of failing.
                        if (data == null)
                        {
                            data = new LicenseStore.CustomData();
                        }
                        return data.Value;
                    }
                }
                catch { }
                // Reached only after an exception in the block above was caught; callers cannot
                // tell this result from a stored value equal to it.
                return "";
            }
        }

        public Boolean HardwareLock_Enabled
        {
            set
            {
                hardware_lock = value;
            }
            get
            {
                return hardware_lock;
            }
        }

        public String HardwareID
        {
            set
            {
                hid = value;
            }
            get
            {
                return hid;
            }
        }

        /// <summary>
        /// Returns the live SortedList, so a caller that adds or removes keys changes this license
        /// directly; the setter accepts null and replaces the list outright.
        /// </summary>
        public SortedList LicenseInformation
        {
            set
            {
                key_n_value = value;
            }
            get
            {
                return key_n_value;
            }
        }

       
        /// <summary>
        /// Each HardwareLock_* switch is stored on its own; none of them changes HardwareID,
        /// HardwareLock_Enabled or the tolerance level.
        /// </summary>
        public Boolean HardwareLock_Mainboard
        {
            set
            {
                mainboard = value;
            }
            get
            {
                return mainboard;
            }
        }

        public Boolean HardwareLock_HDD
        {
            set
            {
                hdd = value;
            }
            get
            {
                return hdd;
            }
        }

        public Boolean HardwareLock_CPU
        {
            set
            {
                cpu = value;
            }
            get
            {
                return cpu;
            }
        }

        public Boolean HardwareLock_MAC
        {
            set
            {
                mac = value;
            }
            get
            {
                return mac;
            }
        }

        public Boolean HardwareLock_OS
        {
            set
            {
                os = value;
            }
            get
            {
                return os;
            }
        }

        public Boolean HardwareLock_BIOS
        {
            set
            {
                bios = value;
            }
            get
            {
                return bios;
            }
        }


        /// <summary>
        /// Backed by the field named locks, which starts as false.
        /// </summary>
        public Boolean TrialRestricted
        {
            set
            {
                locks = value;
            }
            get
            {
                return locks;
            }
        }


        /// <summary>
        /// Stored without a range check, starting at 0; this class never compares it with the
        /// hardware switches or HardwareID.
        /// </summary>
        public Int32 HardwareToleranceLevel
        {
            set
            {
                tolerancelevel = value;
            }
            get
            {
                return tolerancelevel;
            }
        }
    }
}
