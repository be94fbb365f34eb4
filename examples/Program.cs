using System;
using System.Collections;
using System.Configuration.Install;
using System.Windows.Forms;
using FNPWebScanInstaller;
using PrisaTix.AdminMenuCtrl;
using PrisaTix.ExternalIndustryLib;

namespace Examples
{
    /// <summary>
    /// Starts one part of the client; the first argument picks which:
    /// install, uninstall, menu.
    /// </summary>
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "install":
                case "uninstall":
                    // InstallUtil's part: the context names the installer DLL in Windows form.
                    Installer1 installer = new Installer1();
                    string assemblyPath = typeof(Installer1).Assembly.Location.Replace('/', '\\');
                    installer.Context = new InstallContext(null, new[] { "/assemblypath=" + assemblyPath });
                    // Mono's InstallContext keeps "/name=value" whole as the key: set the value itself.
                    installer.Context.Parameters["assemblypath"] = assemblyPath;
                    if (args[0] == "install")
                    {
                        installer.Install(new Hashtable());
                    }
                    else
                    {
                        installer.Uninstall(null);
                    }
                    Console.WriteLine(args[0] + " done");
                    return 0;
                case "menu":
                    AdminMenuUserCtrl menu = new AdminMenuUserCtrl { Dock = DockStyle.Top, Height = 28 };
                    menu.Init(new IndustryConfigDAL());
                    menu.ShowCaption();
                    menu.MenuItemClickEvent += code => Console.WriteLine(code);
                    // The designer leaves the drop-down menus hidden for the host to show.
                    foreach (ToolStripItem item in ((MenuStrip)menu.Controls[0]).Items)
                    {
                        item.Visible |= ((ToolStripMenuItem)item).HasDropDownItems;
                    }
                    Form form = new Form { Text = "FNPScan", Width = 640, Height = 200 };
                    form.Controls.Add(menu);
                    Application.Run(form);
                    return 0;
                default:
                    Console.Error.WriteLine("usage: Examples.exe install|uninstall|menu");
                    return 1;
            }
        }
    }
}
