using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Win32;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.XmlDocTypeExternal;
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
            Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Close());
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

        /// <summary>
        /// Document folders doc1, doc2... under the app's ScanPath, with the given page counts;
        /// page p of document d is a white image 100 * d + p pixels wide.
        /// </summary>
        public static string ScanPath(string app, params int[] pageCounts)
        {
            string root = Path.GetDirectoryName(app);
            Configure(app, "ScanPath=" + Path.Combine(root, "ScanPath"), "CurrentSavePath=" + Path.Combine(root, "Output"));
            for (int d = 1; d <= pageCounts.Length; d++)
            {
                string folder = Directory.CreateDirectory(Path.Combine(root, "ScanPath", "doc" + d)).FullName;
                for (int p = 1; p <= pageCounts[d - 1]; p++)
                {
                    using (Bitmap page = new Bitmap(100 * d + p, 50))
                    {
                        Graphics.FromImage(page).Clear(Color.White);
                        page.Save(Path.Combine(folder, "p" + p + ".png"), ImageFormat.Png);
                    }
                }
            }
            return Path.Combine(root, "ScanPath");
        }

        /// <summary>The identity (100 * document + page) of each page of doc, from its image width.</summary>
        public static string PageIds(XmlTypeDocument doc)
        {
            return string.Join(",", doc.Pages.Select(page => { using (Image image = Image.FromFile(page.ImagePath)) return image.Width; }));
        }

        /// <summary>Sets configuration keys as a person editing SystemConfig.ini would.</summary>
        public static void Configure(string app, params string[] keyValues)
        {
            string ini = Path.Combine(app, "Config", "SystemConfig.ini");
            File.WriteAllLines(ini, File.ReadAllLines(ini).Where(line => !keyValues.Any(pair => line.Split('=')[0] == pair.Split('=')[0])).Concat(keyValues));
        }

        /// <summary>A mouse event on a control, as Windows Forms delivers it.</summary>
        public static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// The server stand-in on a free port of this machine, with the account admin/secret,
        /// storing uploads in folder; the app's login and upload URLs point at it.
        /// </summary>
        public static HttpListener Server(string app, string folder)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Configure(app, "LoginURL=http://127.0.0.1:" + port + "/login", "UploadURL=http://127.0.0.1:" + port + "/upload");
            return ServerStub.Program.Start(port, folder, "admin", "secret");
        }

        /// <summary>The configuration as stored now.</summary>
        public static IndustryConfigDAL Stored()
        {
            IndustryConfigDAL config = new IndustryConfigDAL();
            config.ReadConfig();
            return config;
        }

        /// <summary>Acts on each form of type T once it shows, so that no modal dialog stays open.</summary>
        public static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            HashSet<T> done = new HashSet<T>();
            timer.Tick += (sender, e) =>
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(form => form.Visible && done.Add(form)).ToList())
                {
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>A private member of a control, as the designer declared it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
