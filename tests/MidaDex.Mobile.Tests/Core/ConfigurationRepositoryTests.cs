/*
 * Checks that values written through a ConfigurationRepository are kept in an SQLite file in a
 * temporary folder, are read back by a second repository opened over the same folder, and fall
 * back to the expected defaults for keys never set. It also checks that opening again recreates
 * the table after it has been dropped.
 */
using System;
using System.IO;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Repository;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class ConfigurationRepositoryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and database
        /// file from the new GUID.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "core-db-" + Guid.NewGuid().ToString("N"));

        public ConfigurationRepositoryTests()
        {
            Directory.CreateDirectory(_Folder);
        }

        /// <summary>
        /// Each call builds a fresh Repository over the same folder, so a second call reads from
        /// disk what an earlier one wrote; InitializeDatabase runs before the
        /// ConfigurationRepository gets the repository.
        /// </summary>
        private ConfigurationRepository OpenRepository()
        {
            var repository = new Repository(new FolderSQLiteConnectionService(_Folder), new NullLogWriter());
            repository.InitializeDatabase();
            return new ConfigurationRepository(repository);
        }

        [Fact]
        public void StoresTypedValuesThatSurviveReopeningAndReadsDefaultsForMissingKeys()
        {
            var configuration = OpenRepository();
            Assert.True(configuration.GetValue(SettingKeys.Notifications.IsNotificationAllowed));
            Assert.False(configuration.GetValue(SettingKeys.GDPRSettings.IsAccepted));

            configuration.SetValue(SettingKeys.GDPRSettings.IsAccepted, true);
            configuration.SetValue(SettingKeys.DeviceInfoSettings.InstallationId, "phone_1");
            // Writing the same key twice must replace the value, which the reopened read of
            // "phone_2" confirms.
            configuration.SetValue(SettingKeys.DeviceInfoSettings.InstallationId, "phone_2");

            var reopened = OpenRepository();
            Assert.True(reopened.GetValue(SettingKeys.GDPRSettings.IsAccepted));
            Assert.Equal("phone_2", reopened.GetValue(SettingKeys.DeviceInfoSettings.InstallationId));
            Assert.Equal(string.Empty, reopened.GetValue(SettingKeys.Notifications.NotificationToken));
        }

        [Fact]
        public void InitializeCreatesTheTableAgainWhenItIsMissing()
        {
            OpenRepository().SetValue(SettingKeys.GDPRSettings.IsAccepted, true);
            // The file name must match the one the Repository uses, or the drop would hit another
            // database.
            using (var connection = new FolderSQLiteConnectionService(_Folder).GetConnection("sprayer.db3"))
            {
                connection.Execute("DROP TABLE ConfigurationItemModel");
            }

            var configuration = OpenRepository();

            // With the table gone, the earlier true is lost and the default false comes back.
            Assert.False(configuration.GetValue(SettingKeys.GDPRSettings.IsAccepted));
            configuration.SetValue(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted, true);
            Assert.True(configuration.GetValue(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted));
        }

        public void Dispose()
        {
            // Forcing collection and finalizers gives any connections the tests never disposed a
            // chance to close before the folder is deleted; an IOException from a file still in
            // use is swallowed so cleanup cannot fail a test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(_Folder, true); } catch (IOException) { }
        }
    }
}
