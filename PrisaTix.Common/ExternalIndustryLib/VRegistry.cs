using Microsoft.Win32;

namespace PrisaTix.ExternalIndustryLib
{
    /// <summary>Registry key of the scanning client, read by the OCR console.</summary>
    public static class X86X64
    {
        public const string FNPWebScanReg = @"SOFTWARE\cylalor\FNP\FNPScan";
    }

    /// <summary>
    /// Writes the installer's values to the registry.
    /// </summary>
    public class VRegistry
    {
        public void WriteReg(RegistryKey root, string subKey, string name, string value)
        {
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                key.SetValue(name, value);
            }
        }
    }
}
