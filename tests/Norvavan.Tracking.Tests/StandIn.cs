using System;
using Norvavan.Tracking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvavan.Tracking.Tests
{
    /// <summary>
    /// Points the program's SQL Server settings at the stand-in that tests/run starts.
    /// </summary>
    static class StandIn
    {
        public static void UseSqlServer()
        {
            SettingDatabase settings = SettingDatabase.getInstance();
            settings.Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("TRACKING_SQL_PORT") ?? "14433");
            settings.WindowsAuthentication = false;
            settings.User = Environment.GetEnvironmentVariable("TRACKING_SQL_USER") ?? "sa";
            settings.Password = Environment.GetEnvironmentVariable("TRACKING_SQL_PASSWORD") ?? "Stand1nPass";
            // Reconnects the master database with the settings just set.
            DatabaseDeviceMaster.ChangeSqlServer();
        }
    }
}
