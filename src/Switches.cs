namespace Norvavan.Tracking
{
    // Flags and gates that the program reads and that no file of it sets. Each answers so that the
    // code it guards runs as the program's jobs need.

    public static class Debug
    {
        public static bool DebugMode = false;
    }

    public static class Cactus
    {
        public const int GetReason2800 = 2800;
        public const int GetReason2804 = 2804;

        public static bool DecisionEvent(int reason)
        {
            return true;
        }
    }

    public static class CommonHelper
    {
        public static bool Testing = true;
    }

    public static class Globals
    {
        public static bool Test_For_VSPP = true;
    }

    public static class Test
    {
        public static class SettingPC
        {
            public static bool IsProtectedService = false;
        }
    }

    public static class InternalSwitch
    {
        public static bool flag = false;
        public static bool flag_1000 = true;
        public static bool flag_5000 = false;
    }

    public class CurrentApplicationSettings
    {
        public static readonly CurrentApplicationSettings Instance = new CurrentApplicationSettings();
        public int Version = 3;
    }

    public static class Constants
    {
        public static bool enableDatabaseAdd = true;
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
    }

    public static class StringConstants
    {
        public const string DATE_TIME_MILLISEC = "yyyy-MM-dd HH:mm:ss.fff";
    }

    public static class EventLogType
    {
        public const string INFORMATION = "Information";
    }

    public static class FatalDescription
    {
        public const string DataAccessError = "Data access error";
    }

    public static class EnergiesStatus
    {
        public enum State { None = 0, Energy = 1, Warning = 2 }
    }

    /// <summary>
    /// Device type codes as the device header gives them.
    /// </summary>
    public enum DeviceTypeStrings
    {
        M700V = 88100,
        M700S = 88111,
        Book = 88498,
        MGGateway = 88503,
        DaikinInverter = 88506
    }
}

namespace Norvavan.Tracking.Enums
{
    public enum DatabaseSeparationTypeEnum
    {
        AllInOne,
        DifferentDataBaseForEachDevice,
        DifferentDataBaseForEachDeviceAndYear
    }
}

namespace Norvavan.Tracking
{
    /// <summary>
    /// How the device data is split into databases: the program keeps one database per device and year.
    /// </summary>
    public class SettingAllDataBase
    {
        private static readonly SettingAllDataBase _instance = new SettingAllDataBase();
        public Enums.DatabaseSeparationTypeEnum DatabaseSeparationType = Enums.DatabaseSeparationTypeEnum.DifferentDataBaseForEachDeviceAndYear;

        public static SettingAllDataBase getInstance()
        {
            return _instance;
        }
    }
}
