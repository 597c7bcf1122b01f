/*
 * Checks the settings helpers: the install path read from the current user's registry, the
 * LanbetecAssistant folder under APPDATA, and the debug switch read from sysprofile.ini in the
 * install folder. Each test works in its own temp folder named by a new GUID. Dispose deletes the
 * LANBETEC registry tree, puts APPDATA back and removes the folder, so no test leaves an
 * InstallPath value or a changed environment for the next one.
 */
using System;
using System.IO;
using ApkUtil.Statis;
using Microsoft.Win32;
using Xunit;

namespace ApkUtil.Tests
{
    public class SettingsTests : IDisposable
    {
        private const string SettingsKey = @"SOFTWARE\LANBETEC\LanbetecAssistant\Settings";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Kept so Dispose can restore APPDATA after a test changes or removes it.
        /// </summary>
        private readonly string _appData = Environment.GetEnvironmentVariable("APPDATA");

        public void Dispose()
        {
            // Passing false means no exception is thrown when no test created the key.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\LANBETEC", false);
            Environment.SetEnvironmentVariable("APPDATA", _appData);
            // Only some tests create the folder, and Directory.Delete throws on a folder that does
            // not exist.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        private static void SetInstallPath(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                key.SetValue("InstallPath", path);
            }
        }

        [Fact]
        public void InstallPathComesFromTheRegistryElseTheExeFolder()
        {
            // With no InstallPath value set yet, the expected result is the test host's base
            // directory.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, CommonUtil.GetInstallPath());

            Directory.CreateDirectory(_folder);
            SetInstallPath(_folder);
            Assert.Equal(_folder, CommonUtil.GetInstallPath());

            // An InstallPath that names a folder that does not exist is expected to give null, not
            // the base directory.
            SetInstallPath(Path.Combine(_folder, "missing"));
            Assert.Null(CommonUtil.GetInstallPath());
        }

        [Fact]
        public void AppDataPathNeedsAppDataAndReportsWhetherTheFolderExists()
        {
            bool exists;
            // Setting the variable to null removes it, and the call is then expected to throw.
            Environment.SetEnvironmentVariable("APPDATA", null);
            Assert.Throws<InvalidOperationException>(() => CommonUtil.GetLanbetecAppDataPath(out exists));

            Environment.SetEnvironmentVariable("APPDATA", _folder);
            string path = CommonUtil.GetLanbetecAppDataPath(out exists);
            Assert.Equal(Path.Combine(_folder, "LanbetecAssistant"), path);
            // The path is returned even though the folder does not exist yet; only the out flag
            // reports that it is missing.
            Assert.False(exists);

            Directory.CreateDirectory(path);
            CommonUtil.GetLanbetecAppDataPath(out exists);
            Assert.True(exists);
        }

        [Fact]
        public void DebugSwitchIsOnOnlyForOneInTheInstallFolderProfile()
        {
            Directory.CreateDirectory(_folder);
            SetInstallPath(_folder);
            string profile = Path.Combine(_folder, "sysprofile.ini");
            Assert.False(SysProfile.IsDebugWebServer());

            // A value of 1 under [options], written with spaces around the equals sign, is
            // expected to turn the switch on.
            File.WriteAllText(profile, "[other]\ndebug_server_env=1\n[options]\ndebug_server_env = 1\n");
            Assert.True(SysProfile.IsDebugWebServer());

            // A value of 10 turns it off, so the value has to be exactly 1 and not merely start
            // with 1.
            File.WriteAllText(profile, "[options]\ndebug_server_env=10\n");
            Assert.False(SysProfile.IsDebugWebServer());
        }
    }
}
