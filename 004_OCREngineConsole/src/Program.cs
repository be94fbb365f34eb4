/*
 * Runs as a command-line helper that loads an OCR engine add-on, carries out one request chosen by
 * the first argument, and writes an XML report to the path given in the second argument. Mode 0
 * lists the enabled output modules and, for each one, the languages that the engine supports and
 * the registry setting also accepts. Mode 1 recognizes the images passed in later arguments as
 * text or barcodes and reports the result file paths. InitOCREngine must run first to get the
 * engine instance by reflection, and TerminateOCREngine runs after the XML is written, on both the
 * success and the exception path. The static debug flag, when set, shows message boxes at each
 * startup step.
 */
using System;
using System.Text;
using PrisaTix.FNPScan.OCREngine;
using System.Collections.ObjectModel;
using PrisaTix.FNPOCR.Utilities;
using Microsoft.Win32;
using System.Xml;

namespace OCREngineConsole
{
    class Program
    {
        /// <summary>
        /// When true, Main and InitOCREngine show message boxes with intermediate values; with
        /// false those branches do nothing.
        /// </summary>
        static bool debug = false;
        static void Main(string[] args)
        {
            IOCREngine objOCREngine = null;
            bool blnRes = false;
            string strDir;
            // strDir gets a trailing backslash but is only read by the debug message below.
            strDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (!strDir.EndsWith("\\"))
                strDir = strDir + "\\";
            if (debug == true)
                System.Windows.Forms.MessageBox.Show("strDir : " + strDir);
            // With fewer than two arguments nothing runs and no XML file is written; args[0]
            // selects the mode and args[1] is the output XML path.
            if (args.Length >= 2)
            {
                // The output file is opened before the engine is loaded, so it exists even if
                // initialization fails; both the try path and the catch path close the writer.
                XmlTextWriter xmlWriter = new XmlTextWriter(args[1], Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                XmlDocument xmlDoc = new XmlDocument();

                // The root is attached to xmlDoc only at the end, after all of its children have
                // been added.
                XmlNode xmlRoot = xmlDoc.CreateElement("OCREngine");

                //for ocradd_to_lib calling case
                XmlNode xmlSuccess = null;
                XmlNode xmlModules = null;
                XmlNode xmlModule = null;
                XmlNode xmlFormat = null;
                XmlNode xmlLangs = null;
                XmlNode xmlLang = null;

                //for ocreditor/macro test calling case
                XmlNode xmlError = null;
                XmlNode xmlFiles = null;
                XmlNode xmlFile = null;
                try
                {
                    if (debug == true)
                        System.Windows.Forms.MessageBox.Show("InitOCREngine 01");
                    // blnRes is false if the registry entry is missing or empty, if loading
                    // throws, or if the engine reports itself not enabled; the selected mode still
                    // runs and reports Success 0.
                    blnRes = InitOCREngine(ref objOCREngine);
                    // Always contains English, plus any language names parsed from the registry.
                    Collection<enOCRLanguage> objAcceptableOCRLanguages = GetAcceptableOCRLanguages();
                    // A non-numeric args[0] throws here and is reported through the catch block; a
                    // number other than 0 or 1 writes an empty OCREngine root.
                    switch (Convert.ToInt32(args[0]))
                    {
                        // Output shape: Success, then Modules with one Module per enabled format,
                        // each holding Format as the enum's integer value and a Langs list.
                        case 0:
                            //get OCR Engine supported modules and langs
                            xmlSuccess = xmlDoc.CreateElement("Success");
                            if (blnRes)
                                xmlSuccess.InnerText = "1";
                            else
                                xmlSuccess.InnerText = "0";
                            xmlRoot.AppendChild(xmlSuccess);

                            xmlModules = xmlDoc.CreateElement("Modules");
                            if (blnRes)
                            {
                                // Only these four formats are probed; the report never lists any
                                // other format.
                                Collection<enOutputFormat> outputModules = new Collection<enOutputFormat>();
                                outputModules.Add(enOutputFormat.Bmp);
                                outputModules.Add(enOutputFormat.Barcode);
                                outputModules.Add(enOutputFormat.Barcode2D);
                                outputModules.Add(enOutputFormat.CSV);
                                for (int i = 0; i < outputModules.Count; i++)
                                {
                                    if (objOCREngine.ModuleEnabled(outputModules[i]) == true)
                                    {
                                        // xmlSuccess is reused to hold each Module element; the
                                        // Success element already appended to the root stays in
                                        // the tree.
                                        xmlSuccess = xmlDoc.CreateElement("Module");
                                        xmlFormat = xmlDoc.CreateElement("Format");
                                        xmlFormat.InnerText = ((Int32)outputModules[i]).ToString();
                                        xmlSuccess.AppendChild(xmlFormat);
                                        xmlLangs = xmlDoc.CreateElement("Langs");
                                        Collection<enOCRLanguage> OCRLanguages;
                                        OCRLanguages = objOCREngine.SupportedLanguages(outputModules[i]);

                                        foreach (enOCRLanguage aLanguage in OCRLanguages)
                                        {
                                            // Example: if the engine supports English, German and
                                            // French and the registry lists German, Langs holds
                                            // only the codes for English and German.
                                            if (objAcceptableOCRLanguages.Contains(aLanguage) == true)
                                            {
                                                xmlLang = xmlDoc.CreateElement("Lang");
                                                xmlLang.InnerText = ((int)aLanguage).ToString();
                                                xmlLangs.AppendChild(xmlLang);
                                            }
                                        }
                                        xmlSuccess.AppendChild(xmlLangs);
                                        xmlModules.AppendChild(xmlSuccess);
                                    }
                                }
                            }
                            xmlRoot.AppendChild(xmlModules);
                            break;
                        // Mode 1 reads args[2] as a '|'-separated image list, args[3] as
                        // '|'-separated language names or numbers, and args[4] as an output format
                        // name or number. If initialization failed, nothing is added and the root
                        // stays empty.
                        case 1:
                            //OCR Engie Macro Testing
                            if (blnRes)
                            {
                                xmlSuccess = xmlDoc.CreateElement("Success");
                                Collection<string> images = new Collection<string>();
                                Collection<string> resultFilePathes = new Collection<string>();
                                Collection<enOCRLanguage> OCRLanguages = new Collection<enOCRLanguage>();
                                string[] arrImages = args[2].Split('|');
                                string[] arrLangs = args[3].Split('|');
                                // Enum.Parse throws on an unknown name, which sends control to the
                                // catch block.
                                enOutputFormat outputFormat = (enOutputFormat)Enum.Parse(typeof(enOutputFormat), args[4]);

                                foreach (string anImage in arrImages)
                                    images.Add(anImage);
                                foreach (string aLang in arrLangs)
                                    OCRLanguages.Add((enOCRLanguage)Enum.Parse(typeof(enOCRLanguage), aLang));

                                // Text formats pass all images and languages to RecognizeImage,
                                // which is expected to fill resultFilePathes with its output
                                // files.
                                if (outputFormat != enOutputFormat.Barcode && outputFormat != enOutputFormat.Barcode2D)
                                {
                                    blnRes = objOCREngine.RecognizeImage(images, resultFilePathes, OCRLanguages, outputFormat, enOCRTextLayout.Normal);
                                }
                                else
                                {
                                    // The barcode path reads only the first image, and the
                                    // language list is not used.
                                    if (images.Count > 0)
                                    {
                                        Collection<BarcodeType> barcodeTypes;
                                        if (outputFormat == enOutputFormat.Barcode)
                                        {
                                            barcodeTypes = GetAllBarcodeType(false);
                                        }
                                        else
                                        {
                                            barcodeTypes = GetAllBarcodeType(true);
                                        }
                                        Collection<string> barcodes = objOCREngine.RecognizeBarcode(images[0], barcodeTypes, 1, 0, 0, enOCRTextLayout.Normal);
                                        if (barcodes.Count > 0)
                                        {
                                            //save barcode reading result to a file
                                            string tempFile = System.IO.Path.GetTempFileName();
                                            System.IO.StreamWriter objWriter = new System.IO.StreamWriter(tempFile);
                                            foreach (string aBarcode in barcodes)
                                                objWriter.WriteLine(aBarcode);
                                            objWriter.Close();

                                            resultFilePathes.Add(tempFile);
                                            blnRes = true;
                                        }
                                    }
                                }
                                if (blnRes)
                                    xmlSuccess.InnerText = "1";
                                else
                                    xmlSuccess.InnerText = "0";
                                xmlRoot.AppendChild(xmlSuccess);
                                if (blnRes)
                                {
                                    xmlFiles = xmlDoc.CreateElement("Files");
                                    // One File element is written per result path, in the order
                                    // the paths were collected.
                                    for (int i = 0; i < resultFilePathes.Count; i++)
                                    {
                                        xmlFile = xmlDoc.CreateElement("File");
                                        xmlFile.InnerText = resultFilePathes[i];
                                        xmlFiles.AppendChild(xmlFile);
                                    }
                                    xmlRoot.AppendChild(xmlFiles);
                                }
                            }
                            break;
                    }
                    // Order matters: the document is written and the writer closed before the
                    // engine is terminated.
                    xmlDoc.AppendChild(xmlRoot);
                    xmlDoc.WriteTo(xmlWriter);
                    xmlWriter.Close();
                    TerminateOCREngine(ref objOCREngine);
                }
                catch (Exception e)
                {
                    // On any exception, a Success 0 element and an Error element carrying the
                    // exception message are added to whatever the root already holds, followed by
                    // the same write, close and terminate sequence.
                    xmlSuccess = xmlDoc.CreateElement("Success");
                    xmlSuccess.InnerText = "0";
                    xmlRoot.AppendChild(xmlSuccess);
                    xmlError = xmlDoc.CreateElement("Error");
                    xmlError.InnerText = e.Message;
                    xmlRoot.AppendChild(xmlError);
                    xmlDoc.AppendChild(xmlRoot);
                    xmlDoc.WriteTo(xmlWriter);
                    xmlWriter.Close();
                    TerminateOCREngine(ref objOCREngine);
                }
            }
        }

        /// <summary>
        /// read registry, check if OCR installed. If OCR installed, initializes OCR
        /// </summary>
        private static bool InitOCREngine(ref IOCREngine objOCREngine)
        {
            bool blnRes = false;

            try
            {
                //get OCREngineAddon
                string strOCRAssembly = RegUtility.ReadReg(Registry.LocalMachine, @"SOFTWARE\cylalor\FNP\FNPScan", "OCREngineAddon");
                if (debug == true)
                    System.Windows.Forms.MessageBox.Show("strOCRAssembly1 is " + strOCRAssembly);
                // The registry value names the add-on assembly. A trailing ".DLL" in any case is
                // removed so the name can be used as an assembly name, for example "MyOcr.dll"
                // becomes "MyOcr".
                if ((strOCRAssembly != null) && (strOCRAssembly.Length > 0))
                {
                    if (strOCRAssembly.ToUpper().EndsWith(".DLL"))
                        strOCRAssembly = strOCRAssembly.Substring(0, strOCRAssembly.Length - 4);
                    if (debug == true)
                        System.Windows.Forms.MessageBox.Show("strOCRAssembly2 is " + strOCRAssembly);
                    System.Reflection.Assembly objOCRAssembly = System.Reflection.Assembly.Load(strOCRAssembly);
                    if (debug == true)
                        System.Windows.Forms.MessageBox.Show("strOCRAssembly3 is " + strOCRAssembly);

                    // The engine class must be named OCREngine inside a namespace equal to the
                    // assembly name. If CreateInstance returns null, the Initialize call below
                    // throws and the method returns false; an object of the wrong type fails the
                    // cast in the same way.
                    objOCREngine = (IOCREngine)(objOCRAssembly.CreateInstance(strOCRAssembly + ".OCREngine"));
                    if (debug == true)
                        System.Windows.Forms.MessageBox.Show("strOCRAssembly4 is " + strOCRAssembly);
                    objOCREngine.Initialize();
                    if (debug == true)
                        System.Windows.Forms.MessageBox.Show("strOCRAssembly5 is " + strOCRAssembly);
                    // The result comes from the engine's Enabled property after Initialize. The
                    // ref parameter stays set even when this is false, so Main can still terminate
                    // the engine.
                    blnRes = objOCREngine.Enabled;
                }
            }
            catch (Exception error)
            {
                blnRes = false;
                // This message box is shown whether or not debug is set, and it blocks until it is
                // dismissed.
                System.Windows.Forms.MessageBox.Show("Fail to init OCR is " + error.Message);
            }
            return blnRes;
        }

        /// <summary>
        /// terminates OCR
        /// </summary>
        private static void TerminateOCREngine(ref IOCREngine objOCREngine)
        {
            try
            {
                // Any exception from Terminate is swallowed, including the one raised when the
                // engine was never assigned; the reference is then cleared.
                objOCREngine.Terminate();
            }
            catch
            {
            }
            objOCREngine = null;
        }

        /// <summary>
        /// get languages that can acceptted by OCR Editor or OCR Utility
        /// </summary>
        private static Collection<enOCRLanguage> GetAcceptableOCRLanguages()
        {
            Collection<enOCRLanguage> objAccetableOCRLanguages = new Collection<enOCRLanguage>();
            // The value is a comma-separated list of language names or numbers; for example
            // "German,French" yields English, German and French.
            string strDefaultOCRLanguages = RegUtility.ReadReg(Registry.LocalMachine, @"SOFTWARE\cylalor\FNP\FNPScan", "DefaultOCRLanguage");
            string[] languages;
            enOCRLanguage aOCRLanguage;

            //add enOCRLanguage.English as default
            objAccetableOCRLanguages.Add(enOCRLanguage.English);
            // A missing value yields English alone.
            if (strDefaultOCRLanguages == null)
                return objAccetableOCRLanguages;
            languages = strDefaultOCRLanguages.Split(',');
            foreach (string aLanguage in languages)
                try
                {
                    // Entries that fail to parse are skipped silently, and a duplicate such as a
                    // second English only adds a repeat entry, which does not change the Contains
                    // checks in Main.
                    aOCRLanguage = (enOCRLanguage)Enum.Parse(typeof(enOCRLanguage), aLanguage);
                    objAccetableOCRLanguages.Add(aOCRLanguage);
                }
                catch
                { }
            return objAccetableOCRLanguages;
        }

        private static void WriteDebugLog(string Description)
        { }
        /// <summary>
        /// Returns either every barcode type except PDF417, or PDF417 alone, depending on Is2D.
        /// </summary>
        private static Collection<BarcodeType> GetAllBarcodeType(bool Is2D)
        {
            Collection<BarcodeType> BarcodeTypes = new Collection<BarcodeType>();
            BarcodeType aBarcodeType = null;
            if (Is2D == false)
            {
                // Builds the values from the numeric strings "1" through the member count, so this
                // relies on the enBarcodeType values running from 1 upward without gaps.
                for (int i = 0; i < Enum.GetValues(typeof(enBarcodeType)).Length; i++)
                {
                    aBarcodeType = new BarcodeType();
                    aBarcodeType.TypeName = (enBarcodeType)Enum.Parse(typeof(enBarcodeType), (i + 1).ToString());
                    //2D not included
                    if (aBarcodeType.TypeName != enBarcodeType.PDF417)
                        BarcodeTypes.Add(aBarcodeType);
                }
            }
            else
            {
                // For 2D requests the list holds only PDF417.
                aBarcodeType = new BarcodeType();
                aBarcodeType.TypeName = enBarcodeType.PDF417;
                BarcodeTypes.Add(aBarcodeType);
            }
            return BarcodeTypes;
        }
    }
}
