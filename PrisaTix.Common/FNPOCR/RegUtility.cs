using Microsoft.Win32;

namespace PrisaTix.FNPOCR.Utilities
{
    /// <summary>
    /// Registry reads shared by the OCR console and the configuration paths.
    /// </summary>
    public class RegUtility
    {
        /// <summary>The value under root\subKey, or null when the key or the value is missing.</summary>
        public static string ReadReg(RegistryKey root, string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }
    }
}
