using System.Collections.Generic;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class SettingFileTests
    {
        [Fact]
        public void SettingsWrittenToTheFileAreReadBack()
        {
            SettingDatabase database = SettingDatabase.getInstance();
            SettingAppearance appearance = SettingAppearance.getInstance();
            database.Server = "sqlhost,1500";
            database.WindowsAuthentication = false;
            database.User = "operator";
            database.Password = "s3cret";
            appearance.SelectedColumns = new List<string> { "DESCRIPTION", "V", "TAP" };
            appearance.DeviceListCount = 3;
            appearance.Interval = "WEEKLY";
            SettingLanguage.Language = 2;
            try
            {
                // Writes the current values to the settings file.
                SettingFile.Update();

                // The values in memory are changed, so what is asserted can only have come from
                // the file.
                database.Server = "other";
                database.Password = "";
                appearance.SelectedColumns = new List<string>();
                appearance.DeviceListCount = 1;
                appearance.Interval = "DAILY";
                SettingLanguage.Language = 1;
                // Loads the file back into the settings.
                SettingFile.SetSettings();

                Assert.Equal("sqlhost,1500", database.Server);
                Assert.Equal("s3cret", database.Password);
                Assert.Equal(new List<string> { "DESCRIPTION", "V", "TAP" }, appearance.SelectedColumns);
                Assert.Equal(3, appearance.DeviceListCount);
                Assert.Equal("WEEKLY", appearance.Interval);
                Assert.Equal(2, SettingLanguage.Language);
            }
            finally
            {
                // The file is deleted and the SQL Server settings are restored even if an
                // assertion fails, so later tests do not run on these values.
                SettingFile.Delete();
                StandIn.UseSqlServer();
            }
        }
    }
}
