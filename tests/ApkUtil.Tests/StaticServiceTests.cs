using System;
using System.IO;
using ApkUtil.Statis;
using Microsoft.Win32;
using Xunit;

namespace ApkUtil.Tests
{
    public class StaticServiceTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _appData = Environment.GetEnvironmentVariable("APPDATA");

        public void Dispose()
        {
            // Release runs here as well, so a test that fails partway does not leave the service
            // running for the next test.
            StaticService.Release();
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\LANBETEC", false);
            Environment.SetEnvironmentVariable("APPDATA", _appData);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ActionsReachTheRunningServiceUntilRelease()
        {
            Environment.SetEnvironmentVariable("APPDATA", _folder);

            Assert.True(StaticService.Initialize());
            string cacheDir = Path.Combine(_folder, "LanbetecAssistant", "ApkUtilStatic");
            Assert.True(Directory.Exists(cacheDir));

            StaticService.Action(22001, 1, 0, "", "");
            StaticService.Action(22004, 1, 0, "3", "Game");
            StaticService.Release();
            // This action comes after Release and adds no line, which is why the log holds two
            // lines.
            StaticService.Action(22002, 1, 0, "", "");

            string[] lines = File.ReadAllLines(Path.Combine(cacheDir, "actions.log"));
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("LanbetecAssistant.exe\t1.0.0.0\t", lines[0]);
            // Action(22001, 1, 0, "", "") is expected to become a plain action with id 22001, an
            // empty tag, duration 0 and count 1, so the second argument is the count and the
            // fourth is the tag.
            Assert.EndsWith("\taction\t22001\t\t0\t1", lines[0]);
            // A non-empty fifth argument, "Game", gives an actionex line ending with that package,
            // with "3" as the tag.
            Assert.EndsWith("\tactionex\t22004\t3\t0\t1\tGame", lines[1]);
        }

        [Fact]
        public void InitializeRunsWhenTheInstallFolderOrTheMainProgramIsMissing()
        {
            Environment.SetEnvironmentVariable("APPDATA", _folder);
            string cacheDir = Path.Combine(_folder, "LanbetecAssistant", "ApkUtilStatic");
            // The first pass names a missing folder. By the second pass the first Initialize has
            // created cacheDir, so it is an existing folder without the main program.
            foreach (string installPath in new[] { Path.Combine(_folder, "missing"), cacheDir })
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\LANBETEC\LanbetecAssistant\Settings"))
                {
                    key.SetValue("InstallPath", installPath);
                }
                // Initialize is called again without a Release in between, and it is still
                // expected to return true.
                Assert.True(StaticService.Initialize());
                StaticService.Action(22001, 1, 0, "", "");
            }

            string[] lines = File.ReadAllLines(Path.Combine(cacheDir, "actions.log"));
            Assert.StartsWith("LanbetecAssistant.exe\t1.0.0.0\t", lines[0]);
            // With an install folder that exists but holds no main program, the version field is
            // expected to be empty.
            Assert.StartsWith("LanbetecAssistant.exe\t\t", lines[1]);
        }
    }
}
