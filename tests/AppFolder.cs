using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using PrisaTix.ExternalIndustryLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh copy of the app folder's data under a temp folder, registered as the installed
    /// application, so each test starts from the shipped configuration.
    /// </summary>
    public static class AppFolder
    {
        public static string Create()
        {
            string app = Path.Combine(Path.GetTempPath(), "fnp-" + Guid.NewGuid().ToString("N"), "FNPScan");
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(app, file.Substring(shipped.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            new VRegistry().WriteReg(Registry.LocalMachine, X86X64.FNPWebScanReg, "ApplicationPath", app + "/");
            return app;
        }

        /// <summary>Sets configuration keys as a person editing SystemConfig.ini would.</summary>
        public static void Configure(string app, params string[] keyValues)
        {
            File.AppendAllLines(Path.Combine(app, "Config", "SystemConfig.ini"), keyValues);
        }

        /// <summary>A private member of a control, as the designer declared it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
