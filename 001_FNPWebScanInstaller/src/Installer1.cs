/*
 * Runs as a custom setup step after the base install. It derives the install folder from the
 * assemblypath parameter and, when enabled, configures the Abby licensing files and drivers. It
 * then writes application settings to the machine registry, registers a COM control with RegAsm,
 * and creates data folders whose paths it stores through IndustryConfigDAL. Folder permissions are
 * granted with AccessControl, and external programs run through RunExe or Process calls that wait
 * for exit. The licensing branch reads the IsServer dialog's static fields, which are only
 * meaningful after the dialog has been shown. Uninstall runs RegAsm /u against the same DLL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using PrisaTix.ExternalIndustryLib;
using Microsoft.Win32;

namespace FNPWebScanInstaller
{
    [RunInstaller(true)]
    public partial class Installer1 : Installer
    {
        #region Constants
        private const string LicensingSettingsPath = @"Abby\\Bin\\LicensingSettings.xml";
        #endregion

        /// <summary>
        /// When true, numbered message boxes mark progress through Install; it is initialized to
        /// false.
        /// </summary>
        private bool debug = false;
        /// <summary>
        /// Gates the whole licensing and USB-key setup in Install. It is initialized to false, so
        /// that block is skipped unless this changes.
        /// </summary>
        bool enableAbby = false;
        public Installer1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drops the last backslash-separated segment of the assemblypath parameter and rejoins the
        /// rest, each followed by a backslash. For C:\Prog\App\Setup.dll it returns C:\Prog\App\.
        /// </summary>
        private String GetInstallPath()
        {
            String path = "";
            string[] arrayResult;
            string TargetDir = Context.Parameters["assemblypath"].ToString();
            arrayResult = TargetDir.Split('\\');

            for (int count = 0; count < arrayResult.Length - 1; count++)
            {
                path = path + (string)arrayResult[count] + "\\";
            }
            return path;

        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            String targetDir = GetInstallPath();
            if (!targetDir.EndsWith("\\"))
            {
                targetDir += "\\";
            }
            
            DirectoryInfo _dirAppBase = new DirectoryInfo(targetDir);
            // With targetDir C:\Prog\App\, Parent is C:\Prog. The FNPOCR, ScanPath, Output and
            // Samples folders below are placed there, beside the install folder, while LogPath
            // stays inside it.
            string _strApplicationBaseUrl = _dirAppBase.Parent.FullName;
            //安装USB-Key和License Server
            try
            {
                // Any exception here, such as a missing settings file or driver executable, lands
                // in the empty catch below, and installation continues with the registry steps.
                if (enableAbby)
                {
                    IsServer isServer = new IsServer();
                    // ShowDialog blocks until the dialog's OK handler hides it. The choice is then
                    // read from the dialog's static isServer and serverName fields.
                    isServer.ShowDialog();
                    //如果是启动服务器端，则安装驱动服务，修改Key内容
                    if (IsServer.isServer)
                    {
                        #region 修改配置文件切换网络模式为启动服务器模式

                        //改系统配置文件
                        XmlDocument xmlDoc = new XmlDocument();

                        xmlDoc.Load(Path.Combine(targetDir, LicensingSettingsPath));

                        //移除老的协议
                        XmlNode nodeLicensingSettings = xmlDoc.SelectSingleNode("LicensingSettings");
                        // RemoveAll strips every child and attribute of LicensingSettings, so only
                        // the new LicensingServers entry remains. If the element is missing,
                        // SelectSingleNode returns null and this call throws into the catch.
                        nodeLicensingSettings.RemoveAll();
                        //增加新协议
                        XmlElement nodeLicensingServers = xmlDoc.CreateElement("LicensingServers");
                        XmlElement nodeConnectionProtocol = xmlDoc.CreateElement("ConnectionProtocol");
                        nodeConnectionProtocol.SetAttribute("ProtocolType", "TCP/IP");

                        nodeLicensingServers.AppendChild(nodeConnectionProtocol);
                        nodeLicensingSettings.AppendChild(nodeLicensingServers);
                        xmlDoc.Save(Path.Combine(targetDir, LicensingSettingsPath));

                        #endregion

                        #region 安装USB-Key驱动

                        //安装USB-Key驱动
                        if (IntPtr.Size == 4)
                        {
                            //32位
                            ProcessStartInfo info = new ProcessStartInfo(targetDir + @"Abby\USB Drivers\Ikeydrvr.exe");
                            // IntPtr.Size reflects the installer process itself: 4 bytes selects
                            // the 32-bit driver setup and 8 bytes the 64-bit one.
                            Process pro = new Process();
                            pro.StartInfo = info;
                            pro.Start();
                            // WaitForExit holds the install here, so the driver setup finishes
                            // before the license server setup starts.
                            pro.WaitForExit();
                        }
                        else if (IntPtr.Size == 8)
                        {
                            //64位
                            ProcessStartInfo info = new ProcessStartInfo(targetDir + @"Abby\USB Drivers\64\iKeyDrvr64.exe");
                            Process pro = new Process();
                            pro.StartInfo = info;
                            pro.Start();
                            pro.WaitForExit();
                        }

                        #endregion

                        #region 安装启动服务器
                        ProcessStartInfo infoLicenseServer = new ProcessStartInfo(targetDir + "Abby\\License Server\\Setup.exe");
                        //调用厂家安装程序
                        Process proLicenseServer = new Process();
                        proLicenseServer.StartInfo = infoLicenseServer;
                        proLicenseServer.Start();
                        // The vendor's license server setup runs after the settings file and
                        // driver, and the install waits for it to exit.
                        proLicenseServer.WaitForExit();
                        #endregion
                    }
                    //客户端
                    else
                    {
                        #region 修改配置文件切换网络模式为客户端模式
                        //改系统配置文件
                        XmlDocument xmlDoc = new XmlDocument();

                        xmlDoc.Load(Path.Combine(targetDir, LicensingSettingsPath));
                        //移除老的协议
                        XmlNode nodeLicensingSettings = xmlDoc.SelectSingleNode("LicensingSettings");
                        nodeLicensingSettings.RemoveAll();

                        //增加新协议
                        XmlElement nodeLicensingServers = xmlDoc.CreateElement("LicensingServers");
                        XmlElement nodeMainNetworkLicenseServer = xmlDoc.CreateElement("MainNetworkLicenseServer");
                        // Client mode points at the server name typed in the dialog; an empty box
                        // writes an empty ServerAddress.
                        nodeMainNetworkLicenseServer.SetAttribute("ServerAddress", IsServer.serverName);
                        nodeMainNetworkLicenseServer.SetAttribute("ProtocolType", "TCP/IP");

                        nodeLicensingServers.AppendChild(nodeMainNetworkLicenseServer);
                        nodeLicensingSettings.AppendChild(nodeLicensingServers);
                        xmlDoc.Save(Path.Combine(targetDir, LicensingSettingsPath));
                        #endregion
                    }
                    //给Abby的配置文件权限
                    String strAbbyPath = Path.Combine(targetDir, "Abby");
                    // Runs in both modes, after the settings file is rewritten, granting full
                    // control on the Abby folder tree to the four accounts.
                    AccessControl.SetAspAndOthersFullControl(strAbbyPath);

                }
            }
            catch
            { }


            if (this.debug)
            {
                MessageBox.Show("1");
            }


            if (this.debug)
            {
                MessageBox.Show("2");
            }

            // Values go under HKLM at the key named by X86X64.FNPWebScanReg. ApplicationPath keeps
            // the trailing backslash of targetDir.
            VRegistry _objRegistry = new VRegistry();

            //写 ApplicationPath
            _objRegistry.WriteReg(
                Registry.LocalMachine,
                X86X64.FNPWebScanReg,
                "ApplicationPath",
                targetDir);

            if (this.debug)
            {
                MessageBox.Show("3");
            }
            if (this.debug)
            {
                MessageBox.Show("4");
            }

            //设置OCR引擎引擎的路径
            String strOCREngineDir = Path.Combine(_strApplicationBaseUrl, "FNPOCR");
            // The OCR folder under the parent directory receives the four-account grant, and its
            // path is then recorded as OCREngineDir.
            AccessControl.SetAspAndOthersFullControl(strOCREngineDir);
            if (this.debug)
            {
                MessageBox.Show("5");
            }
            _objRegistry.WriteReg(
                Registry.LocalMachine,
                X86X64.FNPWebScanReg,
                "OCREngineDir",
                strOCREngineDir);
            if (this.debug)
            {
                MessageBox.Show("6");
            }
            
            //写 OCREngineAddon 为OCRProcessor的类名
            _objRegistry.WriteReg(
                Registry.LocalMachine,
                X86X64.FNPWebScanReg,
                "OCREngineAddon",
                "PrisaTix.FNPScan.OCREngine.FNPOCR");
            //写 DefaultOCRLanguage 为文本
            _objRegistry.WriteReg(Registry.LocalMachine, X86X64.FNPWebScanReg, "DefaultOCRLanguage", "");
            if (this.debug)
            {
                MessageBox.Show("7");
            }

            //将UserCtrlLib写入到注册表
            RegAsmNetControl(targetDir);

            if (this.debug)
            {
                MessageBox.Show("8");
            }
            if (this.debug)
            {
                MessageBox.Show("9");
            }

            IndustryConfigDAL _objIndustryConfig = new IndustryConfigDAL();
            // The configuration is read once here, and every Write call below goes through this
            // same instance.
            _objIndustryConfig.ReadConfig();

            //增加对驱动程序配置文件XML权限的设置
            AccessControl.SetAspAndOthersFullControl(targetDir);
            
            AccessControl.SetAspAndOthersFullControl(
                CommonPath.GetSystemConfigPath());

            //给图片扫描路径 SaveImagePath
            String strSaveImageResultScanPath = Path.Combine(_dirAppBase.Parent.FullName, "ScanPath");
            if (this.debug)
            {
                MessageBox.Show("10");
            }
            // Each data folder is created before cacls runs on it, then its path is stored in the
            // configuration. These three folders get only system, administrators and everyone, not
            // aspnet.
            CommonPath.ensurePathExist(strSaveImageResultScanPath);
            //向Windows系统中写入可扫描应用程序图像文件的访问权限（只给数据文件夹）
            AccessControl.SetFullControl(strSaveImageResultScanPath);
            _objIndustryConfig.WriteScanPath(strSaveImageResultScanPath);
            //给导出识别结果为文件（TXT或EXCEL文件）的路径 SaveResultPath
            String strSaveResult = Path.Combine(_dirAppBase.Parent.FullName, "Output");
            if (this.debug)
            {
                MessageBox.Show("11");
            }
            CommonPath.ensurePathExist(strSaveResult);
            AccessControl.SetFullControl(strSaveResult);
            // The Output folder is stored both as the save path and as the current save path.
            _objIndustryConfig.WriteSavePath(strSaveResult);
            _objIndustryConfig.WriteCurrentSavePath(strSaveResult);
            if (this.debug)
            {
                MessageBox.Show("12");
            }
            //给样本数据参考根路径 ImportReferenceRootPath
            String strImportReferenceRootPath = Path.Combine(_dirAppBase.Parent.FullName, "Samples");
            CommonPath.ensurePathExist(strImportReferenceRootPath);
            AccessControl.SetFullControl(strImportReferenceRootPath);
            _objIndustryConfig.WriteImportPath(strImportReferenceRootPath);
            if (this.debug)
            {
                MessageBox.Show("13");
            }

            //给日志参数加入路径
            String strLogPath = Path.Combine(targetDir, @"LogPath");
            // Unlike the three data folders, LogPath sits inside the install folder and is not
            // passed to AccessControl.
            CommonPath.ensurePathExist(strLogPath);
            _objIndustryConfig.WriteLogPath(strLogPath);
            if (this.debug)
            {
                MessageBox.Show("14");
            }
        }
        /// <summary>
        /// 自定义卸载服务器主要完成取消COM组件的注册码功能
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            // Unregisters from the folder returned by CommonPath.GetApplicationPath, not the
            // assemblypath parameter used in Install.
            this.UnRegAsmNetControl(CommonPath.GetApplicationPath());
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);
            VRegistry _objRegistry = new VRegistry();
        }

        #region 注册和卸载COM组件
        /// <summary>
        /// 注册控件
        /// 注释过程中自动生成COM的控件，之前的WIX方式运行文件总有点问题
        /// </summary>
        /// <param name="strstrInstallationFolderPath"></param>
        private void RegAsmNetControl(String strstrInstallationFolderPath)
        {
            try
            {
                // Builds RegAsm.exe /silent "<dll>" /codebase /tlb, run hidden and waited on.
                // /codebase records the DLL's file path and /tlb creates and registers a type
                // library.
                this.RunExe(
                    Path.Combine(strstrInstallationFolderPath, "RegAsm.exe"),
                    @"/silent """ + Path.Combine(
                        strstrInstallationFolderPath,
                        "PrisaTix.SystemScanUserCtrlLib.dll")
                        + @""" /codebase /tlb", true, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Executes the specified file in another process.
        /// </summary>
        private void RunExe(
            String Path,
            String Arguments,
            Boolean WaitForExit,
            Boolean Hidden)
        {
            ProcessStartInfo psi = null;
            Process p = null;

            try
            {
                // Start, wait and close all sit in one try, so a missing file or start failure
                // ends the call quietly without reaching WaitForExit.
                psi = new ProcessStartInfo(Path);
                psi.Arguments = Arguments;
                if (Hidden)
                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                else
                    psi.WindowStyle = ProcessWindowStyle.Normal;
                p = new Process();
                p.StartInfo = psi;
                p.Start();

                if (WaitForExit)
                    p.WaitForExit();
                // Close releases the process handle; when WaitForExit is false it does not stop
                // the started program.
                p.Close();
            }
            catch(Exception e) {String msg = e.Message;}
        }

        /// <summary>
        /// 注销控件
        /// </summary>
        /// <param name="strstrInstallationFolderPath"></param>
        private void UnRegAsmNetControl(String strstrInstallationFolderPath)
        {
            try
            {
                // Same arguments as RegAsmNetControl plus /u, so RegAsm removes the registration
                // and type library it added.
                this.RunExe(
                    Path.Combine(strstrInstallationFolderPath, "RegAsm.exe"), 
                    @"/silent /u """ + Path.Combine(
                        strstrInstallationFolderPath,
                        "PrisaTix.SystemScanUserCtrlLib.dll")
                        + @""" /codebase /tlb",true, true);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
