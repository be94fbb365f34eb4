/*
 * Runs the installer class and its server-choice dialog on copies of the app folder. An install
 * context carrying the assembly path drives Install. The test then reads the registry values and
 * stored configuration the install wrote, and checks which folders it opened to users.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using FNPWebScanInstaller;
using Microsoft.Win32;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.FNPOCR.Utilities;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        /// <summary>InstallUtil's part, as Examples.exe does it, on a copy of the app folder.</summary>
        private static Installer1 InstallerIn(string app)
        {
            Installer1 installer = new Installer1();
            // Backslashes, because the application path read back from the registry is compared in
            // Windows form.
            string assemblyPath = Path.Combine(app, "FNPWebScanInstaller.dll").Replace('/', '\\');
            installer.Context = new InstallContext(null, new[] { "/assemblypath=" + assemblyPath });
            installer.Context.Parameters["assemblypath"] = assemblyPath;
            return installer;
        }

        private static string Reg(string name)
        {
            return RegUtility.ReadReg(Registry.LocalMachine, X86X64.FNPWebScanReg, name);
        }

        [Fact]
        public void InstallRegistersTheAppAndCreatesItsFolders()
        {
            string app = AppFolder.Create();
            string root = Path.GetDirectoryName(app);
            // cacls is a script here that notes the folder each grant names.
            string bin = Directory.CreateDirectory(Path.Combine(root, "bin")).FullName, grants = Path.Combine(root, "grants.log");
            // The script appends its first argument, the folder each grant names, to grants.log.
            File.WriteAllText(Path.Combine(bin, "cacls"), "#!/bin/sh\nprintf '%s\\n' \"$1\" >> '" + grants + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "cacls")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting bin first on PATH sends the installer's cacls calls to the script. The
            // finally block restores PATH even if Install throws.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                InstallerIn(app).Install(new Hashtable());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The application path comes back in Windows form with a trailing backslash.
            // OCREngineDir is an FNPOCR folder beside the app, under the temp root.
            Assert.Equal(app.Replace('/', '\\') + "\\", Reg("ApplicationPath"));
            Assert.Equal(Path.Combine(root, "FNPOCR"), Reg("OCREngineDir"));
            Assert.Equal("PrisaTix.FNPScan.OCREngine.FNPOCR", Reg("OCREngineAddon"));
            Assert.Equal("", Reg("DefaultOCRLanguage"));
            IndustryConfigDAL config = AppFolder.Stored();
            Assert.Equal(Path.Combine(root, "ScanPath"), config.ScanPath);
            Assert.Equal(Path.Combine(root, "Output"), config.SavePath);
            Assert.Equal(Path.Combine(root, "Output"), config.CurrentSavePath);
            Assert.Equal(Path.Combine(root, "Samples"), config.ImportPath);
            // Install must create each data folder and the app's LogPath, not merely record them.
            foreach (string folder in new[] { config.ScanPath, config.SavePath, config.ImportPath, Path.Combine(app, "LogPath") })
            {
                Assert.True(Directory.Exists(folder), folder);
            }
            // Only the data folders are opened to every user, not the folder that holds the programs.
            string[] granted = File.ReadAllLines(grants);
            Assert.DoesNotContain(root, granted);
            Assert.Contains(config.ScanPath, granted);
        }

        [Fact]
        public void UninstallRunsToTheEnd()
        {
            string app = AppFolder.Create();
            Installer1 installer = InstallerIn(app);
            installer.Install(new Hashtable());

            // No assertion: the test passes as long as Uninstall, with a null saved state after a
            // completed Install, throws nothing.
            installer.Uninstall(null);
        }

        [Fact]
        public void ServerChoiceShowsOrHidesTheServerName()
        {
            // isServer and serverName are static, so they outlive the dialog. Tests in this
            // assembly run one at a time, so no other test sees them mid-change.
            using (IsServer dialog = new IsServer())
            {
                dialog.Show();
                TextBox serverName = AppFolder.Field<TextBox>(dialog, "txtServerName");
                Button ok = AppFolder.Field<Button>(dialog, "btnOk");
                // The server choice is the default and hides the server name box.
                Assert.False(serverName.Visible);

                AppFolder.Field<RadioButton>(dialog, "rdbClient").Checked = true;
                Assert.True(serverName.Visible);
                serverName.Text = "licence-host";
                ok.PerformClick();
                Assert.False(IsServer.isServer);
                Assert.Equal("licence-host", IsServer.serverName);

                // The same dialog is shown again after OK to check the switch back to server.
                dialog.Show();
                AppFolder.Field<RadioButton>(dialog, "rdbServer").Checked = true;
                Assert.False(serverName.Visible);
                ok.PerformClick();
                Assert.True(IsServer.isServer);
            }
        }
    }
}
