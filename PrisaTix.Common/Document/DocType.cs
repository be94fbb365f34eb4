/*
 * Loads the document types from the XML files of the doc type folder. Each file becomes one
 * DocType: the root element's name and guid attributes, and the name attribute of each Field
 * child. The types keep the order of the sorted file paths. GetDocType looks a type up by guid and
 * falls back to the first type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using PrisaTix.ExternalIndustryLib;

namespace PrisaTix.DocTypeMC
{
    /// <summary>A document type: &lt;DocType name="" guid=""&gt;&lt;Field name=""/&gt;...&lt;/DocType&gt;.</summary>
    public class DocType
    {
        public string Name { get; set; }
        public string Guid { get; set; }
        public List<string> FieldNames { get; set; } = new List<string>();

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The document types defined in Config/DocType/*.xml.</summary>
    public class DocTypeRequest
    {
        public List<DocType> DocTypes { get; private set; }

        public DocTypeRequest()
        {
            DocTypes = new List<DocType>();
            // The paths are sorted, so the first type is the same on every run. GetDocType relies
            // on this for its fallback.
            foreach (string file in Directory.GetFiles(CommonPath.GetDocTypePath(), "*.xml").OrderBy(file => file))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                DocTypes.Add(new DocType
                {
                    Name = xml.DocumentElement.GetAttribute("name"),
                    Guid = xml.DocumentElement.GetAttribute("guid"),
                    FieldNames = xml.DocumentElement.SelectNodes("Field").Cast<XmlElement>().Select(field => field.GetAttribute("name")).ToList(),
                });
            }
        }

        public int TotalDocType()
        {
            return DocTypes.Count;
        }

        /// <summary>The type with this guid, else the first type, else null.</summary>
        public DocType GetDocType(string guid)
        {
            // Example: with types guid "a" and "b", a guid of "x" or null gives "a". An empty
            // folder gives null. Callers must then handle a document with no type.
            return DocTypes.FirstOrDefault(type => type.Guid == guid) ?? DocTypes.FirstOrDefault();
        }
    }
}
