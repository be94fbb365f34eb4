/*
 * Reads and writes the system settings in a UTF-8 file of key=value lines. ReadConfig parses the
 * file once into a dictionary and sets every property from it. Missing keys become "", false or 0.
 * Each WriteX rewrites the whole file with its one key changed, then sets the matching property.
 * Call ReadConfig before reading the properties, because nothing is loaded until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PrisaTix.ExternalIndustryLib
{
    public enum ApplicationType
    {
        NORMALSCAN,
        FRONTSCAN,
    }

    /// <summary>
    /// The system configuration, kept as key=value lines in an INI file. ReadConfig loads every
    /// property; each WriteX stores its key in the file at once and updates the property.
    /// </summary>
    public class IndustryConfigDAL
    {
        /// <summary>
        /// Fixed at construction. Every read and write goes to this file.
        /// </summary>
        private readonly string iniPath;

        /// <summary>
        /// Without an argument, the SystemConfig.ini under the application's Config folder is used.
        /// </summary>
        public IndustryConfigDAL() : this(CommonPath.GetSystemConfigIni())
        {
        }

        public IndustryConfigDAL(string iniPath)
        {
            this.iniPath = iniPath;
        }

        public string ScanPath { get; set; }
        public string SavePath { get; set; }
        public string CurrentSavePath { get; set; }
        public string ImportPath { get; set; }
        public string LogPath { get; set; }
        public string Language { get; set; }
        public string LoginURL { get; set; }
        public string UploadURL { get; set; }
        public string UploadProgressTitle { get; set; }
        public string UploadProgressMsg { get; set; }
        public string CurrentTemplate { get; set; }
        public string CurrentDocTypeGuid { get; set; }
        public ApplicationType ApplicationType { get; set; }
        public bool SupportMulLan { get; set; }
        public bool SaveAll { get; set; }
        public bool SaveOne { get; set; }
        public bool IsAMSScan { get; set; }
        public bool NormalScan { get; set; }
        public bool AppendScan { get; set; }
        public bool UploadDocumentByURL { get; set; }
        public bool LoginByURL { get; set; }
        public bool NeedBarcodeSplit { get; set; }
        public bool NeedPageSplit { get; set; }
        public bool BlackPageSplit { get; set; }
        public bool NeedDeleteBarcode { get; set; }
        public int SplitPage { get; set; }
        /// <summary>Pages the viewer shows at once; 1 is the single page mode.</summary>
        public int ImageEnMode { get; set; }

        public void ReadConfig()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(iniPath, Encoding.UTF8))
            {
                // Lines with no '=', or with '=' first, are skipped, which also skips "[section]"
                // lines. The value is everything after the first '=': "a=b=c" gives key "a" and
                // value "b=c".
                int pos = line.IndexOf('=');
                // If a key appears twice, the first line wins.
                if (pos > 0 && !values.ContainsKey(line.Substring(0, pos).Trim()))
                {
                    values[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
                }
            }
            // Missing keys read as "". A flag is true only for exactly "1". A missing or
            // non-numeric number reads as 0.
            Func<string, string> text = key => values.ContainsKey(key) ? values[key] : "";
            Func<string, bool> flag = key => text(key) == "1";
            Func<string, int> number = key => { int n; return int.TryParse(text(key), out n) ? n : 0; };

            ScanPath = text("ScanPath");
            SavePath = text("SavePath");
            CurrentSavePath = text("CurrentSavePath");
            ImportPath = text("ImportPath");
            LogPath = text("LogPath");
            Language = text("Language");
            LoginURL = text("LoginURL");
            UploadURL = text("UploadURL");
            UploadProgressTitle = text("UploadProgressTitle");
            UploadProgressMsg = text("UploadProgressMsg");
            CurrentTemplate = text("CurrentTemplate");
            CurrentDocTypeGuid = text("CurrentDocTypeGuid");
            // Only the exact text "FRONTSCAN" selects FRONTSCAN; anything else, including a
            // missing key, is NORMALSCAN.
            ApplicationType = text("ApplicationType") == "FRONTSCAN" ? ApplicationType.FRONTSCAN : ApplicationType.NORMALSCAN;
            SupportMulLan = flag("SupportMulLan");
            SaveAll = flag("SaveAll");
            SaveOne = flag("SaveOne");
            IsAMSScan = flag("IsAMSScan");
            NormalScan = flag("NormalScan");
            AppendScan = flag("AppendScan");
            UploadDocumentByURL = flag("UploadDocumentByURL");
            LoginByURL = flag("LoginByURL");
            NeedBarcodeSplit = flag("NeedBarcodeSplit");
            NeedPageSplit = flag("NeedPageSplit");
            BlackPageSplit = flag("BlackPageSplit");
            NeedDeleteBarcode = flag("NeedDeleteBarcode");
            SplitPage = number("SplitPage");
            ImageEnMode = number("ImageEnMode");
        }

        /// <summary>Replaces the key's line in the file, or appends one.</summary>
        private void Write(string key, string value)
        {
            List<string> lines = new List<string>(File.ReadAllLines(iniPath, Encoding.UTF8));
            // Matches the trimmed text before the first '='. Only the first matching line is
            // replaced, the same line ReadConfig takes.
            int index = lines.FindIndex(line => line.Split('=')[0].Trim() == key);
            if (index < 0)
            {
                lines.Add(key + "=" + value);
            }
            else
            {
                lines[index] = key + "=" + value;
            }
            // Rewrites the whole file. Lines for other keys, and lines without '=', are kept as
            // they were.
            File.WriteAllLines(iniPath, lines, Encoding.UTF8);
        }

        /// <summary>
        /// The file is written before the property changes. If Write throws, the property keeps its
        /// old value.
        /// </summary>
        public void WriteScanPath(string value) { Write("ScanPath", value); ScanPath = value; }
        public void WriteSavePath(string value) { Write("SavePath", value); SavePath = value; }
        public void WriteCurrentSavePath(string value) { Write("CurrentSavePath", value); CurrentSavePath = value; }
        public void WriteImportPath(string value) { Write("ImportPath", value); ImportPath = value; }
        public void WriteLogPath(string value) { Write("LogPath", value); LogPath = value; }
        public void WriteLanguage(string value) { Write("Language", value); Language = value; }
        public void WriteCurrentTemplate(string value) { Write("CurrentTemplate", value); CurrentTemplate = value; }
        public void WriteCurrentDocTypeGuid(string value) { Write("CurrentDocTypeGuid", value); CurrentDocTypeGuid = value; }
        /// <summary>
        /// The string is stored as given, but the property is true only when it is "1".
        /// </summary>
        public void WriteNormalScan(string value) { Write("NormalScan", value); NormalScan = value == "1"; }
        /// <summary>
        /// This writer takes a bool and stores it as "1" or "0".
        /// </summary>
        public void WriteAppendScan(bool value) { Write("AppendScan", value ? "1" : "0"); AppendScan = value; }
        public void WriteNeedBarcodeSplit(string value) { Write("NeedBarcodeSplit", value); NeedBarcodeSplit = value == "1"; }
        public void WriteNeedPageSplit(string value) { Write("NeedPageSplit", value); NeedPageSplit = value == "1"; }
        public void WriteBlackPageSplit(string value) { Write("BlackPageSplit", value); BlackPageSplit = value == "1"; }
        public void WriteNeedDeleteBarcode(string value) { Write("NeedDeleteBarcode", value); NeedDeleteBarcode = value == "1"; }
        /// <summary>
        /// int.Parse runs after the file is written. A non-numeric value is therefore stored, then
        /// throws, and SplitPage stays unchanged.
        /// </summary>
        public void WriteSplitPage(string value) { Write("SplitPage", value); SplitPage = int.Parse(value); }
    }
}
