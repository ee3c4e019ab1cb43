using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Process-wide display, notification and report settings, created with default values on
    /// first use and read from the settings file by SettingFile.
    /// </summary>
    class SettingAppearance
    {
        /// <summary>
        /// One object for the whole process. Every getInstance caller shares the same fields, so a
        /// change made in one place is seen everywhere.
        /// </summary>
        private static SettingAppearance _instance;

        public bool ShowInfoToolTips = true;
        public bool ShowObjectExplorer = true;
        public bool EventNotification = true;
        public bool EventSound = false;
        public bool AlarmNotification = true;
        public bool AlarmSound = false;
        public bool PenaltyControlNotification = true;
        // Column ids of the device lists, as Labels names them.
        public List<string> SelectedColumns = new List<string> { "DESCRIPTION", "V", "I", "COS", "CONNECTION" };
        // DAILY, WEEKLY, MONTHLY or CIRCLE
        public string Interval = "MONTHLY";
        /// <summary>
        /// Used together with Interval. The default is the first day of a monthly period.
        /// </summary>
        public int StartDay = 1;
        public int DeviceListCount = 1;

        /// <summary>
        /// All coefficients start at 1. Fields with no initializer start at 0 under the language
        /// rules, so every price, fund, tax and VAT value is 0 until the settings file sets it.
        /// </summary>
        public float LastDayCoefficient = 1;
        public float LastNightCoefficient = 1;
        public float LastPuantCoefficient = 1;
        public float LastSingleDayCoefficient = 1;
        public float DefaultDayCoefficient = 1;
        public float DefaultNightCoefficient = 1;
        public float DefaultPuantCoefficient = 1;
        public float DefaultSingleDayCoefficient = 1;
        public float DefaultInductivePenaltyPrice;
        public float DefaultCapacitivePenaltyPrice;
        public decimal DefaultInductivePenaltyLimit = 20;
        public decimal DefaultCapacitivePenaltyLimit = 15;
        public decimal DefaultEnergyFund;
        public decimal DefaultTrtPayment;
        public decimal DefaultElectricityConsTax;
        public decimal DefaultVat;
        public float DefaultDagitimBed;
        public float DefaultIleSisKuBd;
        public float DefaultPsgSayOkuBd;
        public float DefaultPerSatHiz;
        public float DefaultKkBed;
        public float DefaultGucTutariBed;

        public static SettingAppearance getInstance()
        {
            // Created on the first call, with the defaults above. Later calls return that same
            // object.
            if (_instance == null) _instance = new SettingAppearance();
            return _instance;
        }
    }
}
