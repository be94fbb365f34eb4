/*
 * Runs the built OCREngineConsole.exe under mono as a separate process, then queries its XML
 * report with XPath. The first argument picks the mode and the report path follows it. Images to
 * read are drawn here, text with System.Drawing and barcodes with ZXing, and saved in the app
 * folder.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Win32;
using PrisaTix.ExternalIndustryLib;
using Xunit;
using ZXing;

namespace Tests
{
    public class OcrConsoleTests
    {
        private readonly string app = AppFolder.Create();

        /// <summary>
        /// xUnit builds one instance per test, so each test starts with the addon and an empty
        /// default language registered. This also holds after the test that deletes the addon
        /// value.
        /// </summary>
        public OcrConsoleTests()
        {
            Register("OCREngineAddon", "PrisaTix.FNPScan.OCREngine.FNPOCR");
            Register("DefaultOCRLanguage", "");
        }

        private static void Register(string name, string value)
        {
            new VRegistry().WriteReg(Registry.LocalMachine, X86X64.FNPWebScanReg, name, value);
        }

        /// <summary>Runs the installed console as a user would and reads its report.</summary>
        private XmlDocument Run(params string[] args)
        {
            string report = Path.Combine(app, "report.xml");
            // The mode goes first, then the report path, then any further arguments. Each is
            // wrapped in quotes so paths with spaces stay single arguments.
            string arguments = string.Join(" ", new[] { Path.Combine(app, "OCREngineConsole.exe"), args[0], report }.Concat(args.Skip(1)).Select(a => "\"" + a + "\""));
            using (Process console = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false }))
            {
                // The report is loaded only after the process has exited.
                console.WaitForExit();
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(report);
            return xml;
        }

        private static string Text(XmlDocument report, string xpath)
        {
            // Joins every matching node's text with "|"; no match gives an empty string.
            return string.Join("|", report.SelectNodes(xpath).Cast<XmlNode>().Select(node => node.InnerText));
        }

        private string Picture(string name, Bitmap bitmap)
        {
            string path = Path.Combine(app, name);
            bitmap.Save(path, ImageFormat.Png);
            return path;
        }

        [Fact]
        public void Mode0ListsModulesWithTheAcceptedLanguages()
        {
            XmlDocument report = Run("0");
            Assert.Equal("1", Text(report, "/OCREngine/Success"));
            // Four modules, one for each format from 1 to 4.
            Assert.Equal("1|2|3|4", Text(report, "//Module/Format"));
            Assert.Equal("1", Text(report, "//Module[Format=4]/Langs/Lang"));

            Register("DefaultOCRLanguage", "German,Klingon, French");
            // Three names yield two accepted entries, so not every listed name is taken; the space
            // before French is part of the value as written.
            Assert.Equal("1|2", Text(Run("0"), "//Module[Format=4]/Langs/Lang"));
        }

        [Fact]
        public void Mode1ReadsPrintedTextIntoACsvFile()
        {
            Bitmap page = new Bitmap(640, 120);
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("Invoice 4711 paid", new Font("DejaVu Sans", 32), Brushes.Black, 10, 30);
            }

            XmlDocument report = Run("1", Picture("text.png", page), "English", "CSV");

            Assert.Equal("1", Text(report, "/OCREngine/Success"));
            // In mode 1 the report names the output file under File, and the CSV holds exactly the
            // printed line.
            Assert.Equal("Invoice 4711 paid", File.ReadAllText(Text(report, "//File")));
        }

        [Fact]
        public void Mode1ReadsOneAndTwoDimensionalBarcodes()
        {
            BarcodeWriter code128 = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = { Width = 400, Height = 120, Margin = 20 } };
            BarcodeWriter pdf417 = new BarcodeWriter { Format = BarcodeFormat.PDF_417, Options = { Width = 400, Height = 200, Margin = 20 } };

            XmlDocument linear = Run("1", Picture("code128.png", code128.Write("FNP-0042")), "English", "Barcode");
            XmlDocument stacked = Run("1", Picture("pdf417.png", pdf417.Write("Batch 7 of 9")), "English", "Barcode2D");

            // Trim allows for a line break after the decoded value.
            Assert.Equal("FNP-0042", File.ReadAllText(Text(linear, "//File")).Trim());
            Assert.Equal("Batch 7 of 9", File.ReadAllText(Text(stacked, "//File")).Trim());
        }

        [Fact]
        public void AModeThatIsNotANumberIsReportedAsAnError()
        {
            XmlDocument report = Run("one");
            Assert.Equal("0", Text(report, "/OCREngine/Success"));
            // A mode that does not parse still produces a report, with Success 0 and an error
            // text.
            Assert.NotEmpty(Text(report, "/OCREngine/Error"));
        }

        [Fact]
        public void WithoutAnAddonMode0ReportsFailureAndNoModules()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(X86X64.FNPWebScanReg, true))
            {
                key.DeleteValue("OCREngineAddon");
            }
            XmlDocument report = Run("0");
            Assert.Equal("0", Text(report, "/OCREngine/Success"));
            // Without the addon the Modules element is still written, only empty.
            Assert.Equal(0, report.SelectSingleNode("/OCREngine/Modules").ChildNodes.Count);
        }
    }
}
