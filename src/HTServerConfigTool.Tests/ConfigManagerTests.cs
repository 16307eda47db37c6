/*
 * Checks that ConfigManager round-trips settings through the registry. Settings saved by one
 * manager load back equal in a fresh one, a service that was never saved loads defaults that save
 * and reload unchanged, and two services keep separate keys.
 */
using System;
using HTServerConfig;
using Xunit;

namespace HTServerConfigTool.Tests
{
    /// <summary>
    /// Runs ConfigManager against the registry that MONO_REGISTRY_PATH points at.
    /// </summary>
    public class ConfigManagerTests
    {
        private static string NewServiceName()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test gets its own key
            // and sees no values left by other tests or earlier runs.
            return "HTServerTest" + Guid.NewGuid().ToString("N");
        }

        private static Config Sample()
        {
            // Every string is non-empty, every number non-zero and every flag true, so a value
            // lost on save or load fails the comparison instead of matching a default.
            return new Config
            {
                ServerIp = "127.0.0.1", ServerPort = 8080, LogPath = @"C:\logs", CordelPath = @"C:\cordel",
                FtpUploadHost = "ftp.local", FtpUploadPort = 21, FtpUploadUsername = "user",
                FtpUploadPassword = "secret", FtpUploadFilename = "out.txt", FtpUploadRemotePath = "/up",
                UseFtpUpload = true, FolderWatcherPath = @"C:\watch", FolderWathcerFilter = "*.xml",
                UseFolderWatcher = true, HttpWatcherUrl = "http://localhost/", HttpWatcherInterval = 30,
                UseHttpWathcer = true,
            };
        }

        [Fact]
        public void SavedSettingsLoadBackInANewManager()
        {
            string serviceName = NewServiceName();
            Config saved = Sample();
            new ConfigManager(serviceName).SaveToRegistry(saved);

            // A second manager shows the values come from the registry, not from the saving
            // instance.
            Config loaded = new ConfigManager(serviceName).LoadFromRegistry();

            // Comparing by reflection covers every property Config has, including ones added
            // without touching this test.
            foreach (var property in typeof(Config).GetProperties())
            {
                Assert.Equal(property.GetValue(saved), property.GetValue(loaded));
            }
        }

        [Fact]
        public void NeverSavedServiceLoadsDefaultsThatSaveAgain()
        {
            string serviceName = NewServiceName();
            ConfigManager manager = new ConfigManager(serviceName);

            Config loaded = manager.LoadFromRegistry();
            // Saving the defaults writes "" as a string value and 0 or false as DWORD 0, which the
            // reload below must read back as defaults.
            manager.SaveToRegistry(loaded);

            Assert.Equal("", loaded.ServerIp);
            Assert.Equal("", loaded.FolderWathcerFilter);
            Assert.Equal(0, loaded.ServerPort);
            Assert.False(loaded.UseHttpWathcer);
            Assert.Equal(0, manager.LoadFromRegistry().HttpWatcherInterval);
        }

        [Fact]
        public void SettingsOfTwoServicesStayApart()
        {
            string first = NewServiceName();
            string second = NewServiceName();
            new ConfigManager(first).SaveToRegistry(Sample());

            Config other = Sample();
            // One string and one flag differ, so the second service's string and DWORD values both
            // differ from the first.
            other.LogPath = @"D:\other";
            other.UseFtpUpload = false;
            new ConfigManager(second).SaveToRegistry(other);

            Config loadedFirst = new ConfigManager(first).LoadFromRegistry();
            Config loadedSecond = new ConfigManager(second).LoadFromRegistry();
            Assert.Equal(@"C:\logs", loadedFirst.LogPath);
            Assert.True(loadedFirst.UseFtpUpload);
            Assert.Equal(@"D:\other", loadedSecond.LogPath);
            Assert.False(loadedSecond.UseFtpUpload);
        }
    }
}
