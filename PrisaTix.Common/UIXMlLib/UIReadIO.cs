using System.IO;
using System.Xml;
using PrisaTix.ExternalIndustryLib;

namespace PrisaTix.UIXMlLib
{
    /// <summary>
    /// Captions of the configured language, read from Language/&lt;Language&gt;.xml:
    /// &lt;Language&gt;&lt;Item key="..."&gt;caption&lt;/Item&gt;...&lt;/Language&gt;.
    /// </summary>
    public class UIReadIO
    {
        /// <summary>The caption for key, or null when the language file has no such key.</summary>
        public static string ReadValue(string key)
        {
            IndustryConfigDAL config = new IndustryConfigDAL();
            config.ReadConfig();
            XmlDocument language = new XmlDocument();
            language.Load(Path.Combine(CommonPath.GetLanguagePath(), config.Language + ".xml"));
            XmlNode item = language.SelectSingleNode("/Language/Item[@key='" + key + "']");
            return item == null ? null : item.InnerText;
        }
    }
}
