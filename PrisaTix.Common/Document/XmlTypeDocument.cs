using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace PrisaTix.XmlDocTypeExternal
{
    /// <summary>One page of a document: its image file and its 0-based index.</summary>
    public class XmlTypePage
    {
        public string ImagePath { get; set; }
        public int PageIndex { get; set; }
    }

    /// <summary>The zone of a page that a field's value is read from, in image pixels.</summary>
    public class FieldSetting
    {
        public int PageIndex { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public void Clone(FieldSetting other)
        {
            PageIndex = other.PageIndex;
            Left = other.Left;
            Top = other.Top;
            Width = other.Width;
            Height = other.Height;
        }
    }

    public class XmlTypeField
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public FieldSetting FieldSetting { get; set; } = new FieldSetting();
    }

    public class XmlTypeFieldCollection : List<XmlTypeField>
    {
        public XmlTypeField ItemByIndex(int index)
        {
            return this[index];
        }
    }

    /// <summary>
    /// A scanned document: the folder that holds its page images, its type, its index fields and
    /// its audit mark. The info XML in the folder keeps the fields and the mark.
    /// </summary>
    public class XmlTypeDocument
    {
        public string DocLocation { get; set; }
        public string DocName { get { return Path.GetFileName(DocLocation); } }
        public string DocTypeGuid { get; set; }
        /// <summary>1-based number of the document in its list.</summary>
        public int DocIndex { get; set; }
        public bool IsAudit { get; set; }
        public List<XmlTypePage> Pages { get; set; } = new List<XmlTypePage>();
        public int PageCount { get { return Pages.Count; } }
        public XmlTypeFieldCollection Fields { get; set; } = new XmlTypeFieldCollection();

        public XmlTypeField FieldByName(string name)
        {
            return Fields.FirstOrDefault(field => field.FieldName == name);
        }

        /// <summary>Makes this document a copy of from, fields and pages included.</summary>
        public void Clone(XmlTypeDocument from)
        {
            DocLocation = from.DocLocation;
            DocTypeGuid = from.DocTypeGuid;
            DocIndex = from.DocIndex;
            IsAudit = from.IsAudit;
            Pages = from.Pages.Select(page => new XmlTypePage { ImagePath = page.ImagePath, PageIndex = page.PageIndex }).ToList();
            Fields = new XmlTypeFieldCollection();
            foreach (XmlTypeField field in from.Fields)
            {
                XmlTypeField copy = new XmlTypeField { FieldName = field.FieldName, FieldValue = field.FieldValue };
                copy.FieldSetting.Clone(field.FieldSetting);
                Fields.Add(copy);
            }
        }

        public void OutPutToXml(string path)
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("Document");
            root.SetAttribute("docTypeGuid", DocTypeGuid);
            root.SetAttribute("audit", IsAudit ? "1" : "0");
            foreach (XmlTypeField field in Fields)
            {
                XmlElement node = xml.CreateElement("Field");
                node.SetAttribute("name", field.FieldName);
                node.SetAttribute("value", field.FieldValue);
                FieldSetting zone = field.FieldSetting;
                node.SetAttribute("zone", string.Join(",", zone.PageIndex, zone.Left, zone.Top, zone.Width, zone.Height));
                root.AppendChild(node);
            }
            xml.AppendChild(root);
            xml.Save(path);
        }

        /// <summary>Loads the type, fields and audit mark that OutPutToXml wrote.</summary>
        public void LoadFromXml(string path)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            XmlElement root = xml.DocumentElement;
            DocTypeGuid = root.GetAttribute("docTypeGuid");
            IsAudit = root.GetAttribute("audit") == "1";
            Fields = new XmlTypeFieldCollection();
            foreach (XmlElement node in root.SelectNodes("Field"))
            {
                int[] zone = node.GetAttribute("zone").Split(',').Select(int.Parse).ToArray();
                Fields.Add(new XmlTypeField
                {
                    FieldName = node.GetAttribute("name"),
                    FieldValue = node.GetAttribute("value"),
                    FieldSetting = new FieldSetting { PageIndex = zone[0], Left = zone[1], Top = zone[2], Width = zone[3], Height = zone[4] },
                });
            }
        }
    }
}
