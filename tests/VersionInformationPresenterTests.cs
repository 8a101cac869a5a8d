/*
 * Tests that VersionInformationPresenter starts the program whose path is stored as
 * VersionInfoPath in a global key of the 32-bit registry view. It also checks that the call
 * returns quietly when that value is missing. The start is detected through a marker file that the
 * script the test writes creates, polled for up to about ten seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using ThermoFisher.UXLibrary.Controls.Branding;
using Xunit;

namespace ThermoFisher.UXLibrary.Controls.Tests
{
    public class VersionInformationPresenterTests
    {
        private const string GlobalKeyPath = @"SOFTWARE\Thermo Scientific\Global";

        private static RegistryKey OpenGlobalKey()
        {
            // CreateSubKey opens the key when it exists and creates it otherwise, so the test can
            // write on a machine that lacks it.
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(GlobalKeyPath);
        }

        [Fact]
        public void StartsTheUtilityThatTheRegistryNames()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var marker = Path.Combine(folder, "started");
            // The script is a batch file on Windows and a shell script elsewhere; each does
            // nothing but create the marker file.
            var isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var script = Path.Combine(folder, isWindows ? "versioninfo.cmd" : "versioninfo.sh");
            File.WriteAllText(script, isWindows
                ? "type nul > \"" + marker + "\"\r\n"
                : "#!/bin/sh\ntouch \"" + marker + "\"\n");
            if (!isWindows)
            {
                // A shell script must be marked executable before it can be started directly.
                Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            }

            using (var key = OpenGlobalKey())
            {
                try
                {
                    key.SetValue("VersionInfoPath", script);

                    new VersionInformationPresenter().PresentVersionInformation();

                    // The program runs separately from the test, so it polls up to 100 times at
                    // 100 ms, about ten seconds, for the marker.
                    for (var wait = 0; wait < 100 && !File.Exists(marker); wait++)
                    {
                        Thread.Sleep(100);
                    }

                    Assert.True(File.Exists(marker));
                }
                finally
                {
                    key.DeleteValue("VersionInfoPath", false);
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void StartsNothingWithoutAPath()
        {
            using (var key = OpenGlobalKey())
            {
                // Removing the value, with false ignoring its absence, sets up the case; the test
                // passes if the call returns without throwing.
                key.DeleteValue("VersionInfoPath", false);
            }

            new VersionInformationPresenter().PresentVersionInformation();
        }
    }
}
