/*
 * Builds the application's folder and file paths from the ApplicationPath value read from the
 * registry under LocalMachine. Each Get call reads the registry again; nothing is cached. Config,
 * DocType, Language and Cursor are joined below that root, and SystemConfig.ini below Config.
 * GetDocumentInfoPath works on any document folder instead, and ensurePathExist creates a folder
 * when it is missing.
 */
using System.IO;
using Microsoft.Win32;
using PrisaTix.FNPOCR.Utilities;

namespace PrisaTix.ExternalIndustryLib
{
    /// <summary>
    /// Folders of the installed application, all below the ApplicationPath the installer writes.
    /// </summary>
    public static class CommonPath
    {
        public static string GetApplicationPath()
        {
            return RegUtility.ReadReg(Registry.LocalMachine, X86X64.FNPWebScanReg, "ApplicationPath");
        }

        public static string GetSystemConfigPath()
        {
            return Path.Combine(GetApplicationPath(), "Config");
        }

        public static string GetSystemConfigIni()
        {
            return Path.Combine(GetSystemConfigPath(), "SystemConfig.ini");
        }

        public static string GetDocTypePath()
        {
            return Path.Combine(GetSystemConfigPath(), "DocType");
        }

        public static string GetLanguagePath()
        {
            return Path.Combine(GetApplicationPath(), "Language");
        }

        public static string GetCursorPath()
        {
            return Path.Combine(GetApplicationPath(), "Cursor");
        }

        /// <summary>The XML that describes the document stored in the folder docLocation.</summary>
        public static string GetDocumentInfoPath(string docLocation)
        {
            // Each document folder holds one DocumentInfo.xml beside its page images.
            return Path.Combine(docLocation, "DocumentInfo.xml");
        }

        public static void ensurePathExist(string path)
        {
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
