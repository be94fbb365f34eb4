using System.Collections.ObjectModel;

namespace PrisaTix.FNPScan.OCREngine
{
    public enum enOutputFormat
    {
        Bmp = 1,
        Barcode,
        Barcode2D,
        CSV,
    }

    public enum enOCRLanguage
    {
        English = 1,
        German,
        French,
        ChineseSimplified,
        ChineseTraditional,
        Japanese,
        Korean,
    }

    public enum enOCRTextLayout
    {
        Normal,
    }

    /// <summary>Barcode symbologies, numbered 1..N with no gap.</summary>
    public enum enBarcodeType
    {
        Code39 = 1,
        Code93,
        Code128,
        EAN8,
        EAN13,
        UPCA,
        UPCE,
        ITF,
        Codabar,
        PDF417,
    }

    public class BarcodeType
    {
        public enBarcodeType TypeName { get; set; }
    }

    /// <summary>
    /// An OCR add-on, loaded by the OCR console from the assembly named in the registry value
    /// OCREngineAddon, as the type &lt;assembly name&gt;.OCREngine.
    /// </summary>
    public interface IOCREngine
    {
        void Initialize();

        bool Enabled { get; }

        bool ModuleEnabled(enOutputFormat format);

        Collection<enOCRLanguage> SupportedLanguages(enOutputFormat format);

        /// <summary>Writes one result file per image and adds its path to resultFilePathes.</summary>
        bool RecognizeImage(Collection<string> images, Collection<string> resultFilePathes, Collection<enOCRLanguage> languages, enOutputFormat format, enOCRTextLayout layout);

        /// <summary>The values of the barcodes of the given types found in the image.</summary>
        Collection<string> RecognizeBarcode(string image, Collection<BarcodeType> barcodeTypes, int maxCount, int left, int top, enOCRTextLayout layout);

        void Terminate();
    }
}
