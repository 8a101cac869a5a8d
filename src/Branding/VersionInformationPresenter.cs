using System.Diagnostics;
using Microsoft.Win32;

namespace ThermoFisher.UXLibrary.Controls.Branding
{
    /// <summary>
    /// Utility object to manage the presentation of version information.
    /// </summary>
    public class VersionInformationPresenter : IVersionInformationPresenter
    {
        /// <summary>
        /// Presents the version information within the application.
        /// </summary>
        public void PresentVersionInformation()
        {
            LaunchVersionInfoUtility();
        }

        /// <summary>
        /// Launches the version information utility.
        /// </summary>
        static void LaunchVersionInfoUtility()
        {
            // Note:  This is a 32-bit key.
            string executablePath;
            using (RegistryKey localMachine32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey globalConfig = localMachine32.OpenSubKey(@"SOFTWARE\Thermo Scientific\Global"))
            {
                executablePath = (globalConfig == null) ? null : (string)globalConfig.GetValue("VersionInfoPath");
            }

            // When the key or value is absent, or the path is blank, nothing is launched and no
            // error is raised.
            if (!string.IsNullOrWhiteSpace(executablePath))
            {
                Process.Start(executablePath);
            }
        }
    }
}
