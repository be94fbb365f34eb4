/*
 * Starts one piece of the client chosen by the first argument and returns an exit code. It returns
 * 0 after the piece runs, and 1 with a usage line when the argument is missing or unknown. install
 * and uninstall drive the installer class directly, as InstallUtil would, while menu and save open
 * a window around one control.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Linq;
using System.Windows.Forms;
using FNPWebScanInstaller;
using PrisaTix.AdminMenuCtrl;
using PrisaTix.CommonSaveDocumentUserCtrlLib;
using PrisaTix.Documentlib;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemAdminUserCtrl;

namespace Examples
{
    /// <summary>
    /// Starts one part of the client; the first argument picks which:
    /// install, uninstall, menu, save.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment.
        /// </summary>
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
                        // Install gets an empty saved-state table, while Uninstall is passed null.
                        installer.Install(new Hashtable());
                    }
                    else
                    {
                        installer.Uninstall(null);
                    }
                    Console.WriteLine(args[0] + " done");
                    return 0;
                case "menu":
                    Mainfrm mainfrm = new Mainfrm();
                    // Single throws unless the form has exactly one AdminMenuUserCtrl among its
                    // direct controls. Each clicked command code is printed.
                    mainfrm.Controls.OfType<AdminMenuUserCtrl>().Single().MenuItemClickEvent += code => Console.WriteLine(code);
                    Application.Run(mainfrm);
                    return 0;
                case "save":
                    Form form = new Form { Text = "FNPScan", ClientSize = new System.Drawing.Size(1050, 536) };
                    SaveMainfrmCtrl screen = new SaveMainfrmCtrl { Dock = DockStyle.Fill };
                    form.Controls.Add(screen);
                    // The save screen's close request closes the host form, which ends
                    // Application.Run.
                    screen.CloseSaveUI += form.Close;
                    screen.Init(new DocumentManager(new IndustryConfigDAL()));
                    Application.Run(form);
                    return 0;
                default:
                    Console.Error.WriteLine("usage: Examples.exe install|uninstall|menu|save");
                    return 1;
            }
        }
    }
}
