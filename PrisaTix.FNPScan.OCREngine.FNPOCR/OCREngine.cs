// Stands in for the commercial OCR engine that the installer sets up (not part of this project):
// text is read by Debian's `tesseract` command, barcodes by the ZXing.Net package.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;

namespace PrisaTix.FNPScan.OCREngine.FNPOCR
{
    /// <summary>
    /// Implements IOCREngine with two outside tools: page text comes from the tesseract command
    /// line, and barcodes come from ZXing's BarcodeReader. Initialize asks tesseract which language
    /// packs it has and keeps the matching enOCRLanguage values. Those values decide ModuleEnabled
    /// for CSV and the list that SupportedLanguages returns. RecognizeImage writes one temp file
    /// per image, and RecognizeBarcode decodes barcodes of the asked types in one bitmap; Terminate
    /// only clears Enabled.
    /// </summary>
    public class OCREngine : IOCREngine
    {
        /// <summary>tesseract's name of each language.</summary>
        private static readonly Dictionary<enOCRLanguage, string> TesseractNames = new Dictionary<enOCRLanguage, string>
        {
            { enOCRLanguage.English, "eng" },
            { enOCRLanguage.German, "deu" },
            { enOCRLanguage.French, "fra" },
            { enOCRLanguage.ChineseSimplified, "chi_sim" },
            { enOCRLanguage.ChineseTraditional, "chi_tra" },
            { enOCRLanguage.Japanese, "jpn" },
            { enOCRLanguage.Korean, "kor" },
        };

        /// <summary>
        /// Empty until Initialize runs, so before that ModuleEnabled(CSV) is false and
        /// SupportedLanguages gives no language.
        /// </summary>
        private Collection<enOCRLanguage> installedLanguages = new Collection<enOCRLanguage>();

        public bool Enabled { get; private set; }

        /// <summary>Learns which languages tesseract has; without tesseract no text is read.</summary>
        public void Initialize()
        {
            string[] names;
            try
            {
                // tesseract prints one name per line; Trim drops carriage returns and blanks so
                // names compare exactly, and any line that matches no value in TesseractNames is
                // ignored below.
                names = RunTesseract("--list-langs").Split('\n').Select(name => name.Trim()).ToArray();
            }
            catch (Exception)
            {
                // A missing or failing tesseract makes Process.Start or RunTesseract throw; the
                // engine then has no languages but still reports Enabled, so barcodes and BMP
                // copies keep working.
                names = new string[0];
            }
            installedLanguages = new Collection<enOCRLanguage>(TesseractNames.Where(pair => names.Contains(pair.Value)).Select(pair => pair.Key).ToList());
            Enabled = true;
        }

        public bool ModuleEnabled(enOutputFormat format)
        {
            // Only CSV needs text recognition: Bmp, Barcode and Barcode2D stay enabled with no
            // language installed.
            return format != enOutputFormat.CSV || installedLanguages.Count > 0;
        }

        public Collection<enOCRLanguage> SupportedLanguages(enOutputFormat format)
        {
            // The field itself is returned for every format, so a caller that changes the
            // collection changes the engine's list.
            return installedLanguages;
        }

        public bool RecognizeImage(Collection<string> images, Collection<string> resultFilePathes, Collection<enOCRLanguage> languages, enOutputFormat format, enOCRTextLayout layout)
        {
            foreach (string image in images)
            {
                // A GUID in "N" form keeps the files apart; the extension is the lower-case format
                // name, so CSV gives a name ending in .csv.
                string result = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + format.ToString().ToLower());
                if (format == enOutputFormat.Bmp)
                {
                    // Disposing the Image at once frees the source file, which Image.FromFile
                    // keeps open until then.
                    using (Image copy = Image.FromFile(image))
                    {
                        copy.Save(result, ImageFormat.Bmp);
                    }
                }
                else
                {
                    // Languages are joined with '+' so tesseract uses them together: English and
                    // German give "eng+deu".
                    string langs = string.Join("+", languages.Select(language => TesseractNames[language]));
                    // The image path is quoted for spaces, and the output name stdout makes
                    // tesseract print its text; every format other than Bmp gets this plain text.
                    File.WriteAllText(result, RunTesseract("\"" + image + "\" stdout -l " + langs).Trim());
                }
                // A path is added only after its file is written, so if an image throws, the
                // collection holds the files done before it.
                resultFilePathes.Add(result);
            }
            return true;
        }

        public Collection<string> RecognizeBarcode(string image, Collection<BarcodeType> barcodeTypes, int maxCount, int left, int top, enOCRTextLayout layout)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = barcodeTypes.Select(type => ZXingFormat(type.TypeName)).ToList();
            using (Bitmap bitmap = new Bitmap(image))
            {
                // DecodeMultiple gives null when it finds nothing, and that becomes an empty
                // collection.
                Result[] results = reader.DecodeMultiple(bitmap) ?? new Result[0];
                return new Collection<string>(results.Select(result => result.Text).ToList());
            }
        }

        public void Terminate()
        {
            Enabled = false;
        }

        private static BarcodeFormat ZXingFormat(enBarcodeType type)
        {
            switch (type)
            {
                case enBarcodeType.Code39: return BarcodeFormat.CODE_39;
                case enBarcodeType.Code93: return BarcodeFormat.CODE_93;
                case enBarcodeType.Code128: return BarcodeFormat.CODE_128;
                case enBarcodeType.EAN8: return BarcodeFormat.EAN_8;
                case enBarcodeType.EAN13: return BarcodeFormat.EAN_13;
                case enBarcodeType.UPCA: return BarcodeFormat.UPC_A;
                case enBarcodeType.UPCE: return BarcodeFormat.UPC_E;
                case enBarcodeType.ITF: return BarcodeFormat.ITF;
                case enBarcodeType.Codabar: return BarcodeFormat.CODABAR;
                // PDF417 and any value outside the enum both map here.
                default: return BarcodeFormat.PDF_417;
            }
        }

        /// <summary>Runs tesseract and returns what it printed; throws when it fails.</summary>
        private static string RunTesseract(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("tesseract", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Initialize catches this exception, while RecognizeImage lets it through to its
                // caller.
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("tesseract: " + error);
                }
                return output;
            }
        }
    }
}
