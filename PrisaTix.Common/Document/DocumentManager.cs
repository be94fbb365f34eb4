/*
 * Keeps the scanned documents in memory, loaded from the scan folder, and keeps their files on
 * disk in step with every edit. The constructor reads the configuration, the doc types and the
 * folders. After that, each operation changes the page files or folders, updates DocumentLst and
 * CurrentDocIndex, and calls Show. Show raises the type, document and page events in that order.
 * Page order is file-name order. Moves, inserts, splits and merges therefore go through Renumber,
 * which renames the files to 0001, 0002 and so on. Fields and the audit mark live in each folder's
 * DocumentInfo.xml, which SaveInfo rewrites.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using PrisaTix.DocTypeMC;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemFunctionLib;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.Documentlib
{
    /// <summary>
    /// The documents of the scan folder: each sub-folder of ScanPath is one document, whose image
    /// files, in name order, are its pages. Page and document operations change those files and
    /// raise the events the save screen shows them through.
    /// </summary>
    public class DocumentManager
    {
        /// <summary>
        /// Extensions are compared in lower case, so ".PNG" counts as a page. DocumentInfo.xml and
        /// Renumber's ".moving" names are never read as pages.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".gif" };

        public event UserMenuOPEventHanlder MenuItemClickEvent;
        public event UploadDocumentProgress UploadDocumentProgressEvent;
        public event DocTypChanged DocTypeChangedEvent;
        public event DocumentChanged DocumentChangedEvent;
        public event DocPageChanged DocPageChangedEvent;
        public event VoidEventHandler CloseImageEvent;
        public event EndDrawOcr EndDrawOcrEvent;

        public IndustryConfigDAL IndustryConfigDAL { get; private set; }
        public DocTypeRequest DocTypeRequest { get; private set; }
        public List<XmlTypeDocument> DocumentLst { get; private set; }
        /// <summary>0-based index of the current document.</summary>
        public int CurrentDocIndex { get; private set; }
        public int TotalDocCount { get { return DocumentLst.Count; } }
        /// <summary>
        /// When the list is empty the index is 0, not below the count, so this gives null.
        /// </summary>
        public XmlTypeDocument CurrentDocument { get { return CurrentDocIndex < TotalDocCount ? DocumentLst[CurrentDocIndex] : null; } }

        public DocumentManager(IndustryConfigDAL industryConfigDAL)
        {
            IndustryConfigDAL = industryConfigDAL;
            // ReadConfig must run first, because LoadDocuments needs ScanPath and
            // CurrentDocTypeGuid.
            IndustryConfigDAL.ReadConfig();
            DocTypeRequest = new DocTypeRequest();
            LoadDocuments();
        }

        private void LoadDocuments()
        {
            CommonPath.ensurePathExist(IndustryConfigDAL.ScanPath);
            // Folders are sorted ordinally, so the timestamp names from CreateNewDocument sort by
            // creation time. A split part named "A_2" lands right after "A".
            DocumentLst = Directory.GetDirectories(IndustryConfigDAL.ScanPath).OrderBy(folder => folder, StringComparer.Ordinal).Select(folder =>
            {
                XmlTypeDocument doc = new XmlTypeDocument { DocLocation = folder };
                if (File.Exists(CommonPath.GetDocumentInfoPath(folder)))
                {
                    doc.LoadFromXml(CommonPath.GetDocumentInfoPath(folder));
                }
                else
                {
                    // A folder without an info XML gets the configured type with empty values. The
                    // XML is only written at the next SaveInfo.
                    ApplyDocType(doc, DocTypeRequest.GetDocType(IndustryConfigDAL.CurrentDocTypeGuid));
                }
                ReadPages(doc);
                return doc;
            }).ToList();
            // Clamps the index into the new list. With no documents, Min gives -1 and Max lifts it
            // to 0.
            CurrentDocIndex = Math.Max(0, Math.Min(CurrentDocIndex, TotalDocCount - 1));
        }

        private static void ReadPages(XmlTypeDocument doc)
        {
            // PageIndex is the 0-based position in the name-sorted list and is recomputed on every
            // read.
            doc.Pages = Directory.GetFiles(doc.DocLocation)
                .Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLower()))
                .OrderBy(file => file, StringComparer.Ordinal)
                .Select((file, index) => new XmlTypePage { ImagePath = file, PageIndex = index }).ToList();
        }

        /// <summary>Gives the document the fields of type, keeping the values of the fields it had.</summary>
        private static void ApplyDocType(XmlTypeDocument doc, DocType type)
        {
            XmlTypeFieldCollection fields = new XmlTypeFieldCollection();
            foreach (string name in type == null ? new List<string>() : type.FieldNames)
            {
                // An existing field object is kept as it is, with its value and zone. Fields the
                // type lacks are dropped.
                fields.Add(doc.FieldByName(name) ?? new XmlTypeField { FieldName = name, FieldValue = "" });
            }
            doc.Fields = fields;
            doc.DocTypeGuid = type == null ? "" : type.Guid;
        }

        private static void SaveInfo(XmlTypeDocument doc)
        {
            doc.OutPutToXml(CommonPath.GetDocumentInfoPath(doc.DocLocation));
        }

        /// <summary>A new folder under ScanPath whose name sorts right after name.</summary>
        private string NewFolder(string name)
        {
            string folder = Path.Combine(IndustryConfigDAL.ScanPath, name);
            // Example: if "A" exists, the loop tries "A_2", then "A_3", until it finds a free
            // name.
            for (int n = 2; Directory.Exists(folder); n++)
            {
                folder = Path.Combine(IndustryConfigDAL.ScanPath, name + "_" + n);
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Renames the page files, moving them into the document's folder, so their name order is the page order.</summary>
        private static void Renumber(XmlTypeDocument doc)
        {
            // The move runs in two passes. Without the first pass to temporary names, a target
            // such as 0001.png could still belong to a page not yet moved, and File.Move would
            // fail. Example: old order 0002.png, 0001.png. Both become .moving, then the old 0002
            // becomes 0001 and the old 0001 becomes 0002.
            List<string> moving = doc.Pages.Select(page => page.ImagePath + ".moving").ToList();
            for (int i = 0; i < moving.Count; i++)
            {
                File.Move(doc.Pages[i].ImagePath, moving[i]);
            }
            for (int i = 0; i < moving.Count; i++)
            {
                // Pages is unchanged until ReadPages runs, so each extension comes from the page's
                // original path. Pages from another folder, as in a split or merge, are moved into
                // DocLocation here.
                File.Move(moving[i], Path.Combine(doc.DocLocation, (i + 1).ToString("D4") + Path.GetExtension(doc.Pages[i].ImagePath)));
            }
            // Rebuilds Pages from the new file names, so each ImagePath and PageIndex matches the
            // disk.
            ReadPages(doc);
        }

        public void ShowCurrentDocument()
        {
            Show(1);
        }

        private void Show(int pageNo)
        {
            XmlTypeDocument doc = CurrentDocument;
            if (doc == null)
            {
                CloseImageEvent?.Invoke();
                DocumentChangedEvent?.Invoke(null, 0, 0);
                return;
            }
            // The guid is matched exactly here, with no fallback. A document whose type is gone
            // raises null.
            DocTypeChangedEvent?.Invoke(DocTypeRequest.DocTypes.FirstOrDefault(type => type.Guid == doc.DocTypeGuid));
            DocumentChangedEvent?.Invoke(doc, TotalDocCount, CurrentDocIndex + 1);
            // The page is clamped first, so 0 becomes 1 and 9 of 5 becomes 5. A document with no
            // pages gives Max(1, 0) = 1, which ChangPageNo rejects, so no page event is raised.
            ChangPageNo(Math.Max(1, Math.Min(pageNo, doc.PageCount)));
        }

        /// <summary>Goes to the 1-based document docNo; a number out of range is ignored.</summary>
        public void ChangDocNo(int docNo)
        {
            if (docNo < 1 || docNo > TotalDocCount)
            {
                return;
            }
            CurrentDocIndex = docNo - 1;
            ShowCurrentDocument();
        }

        public void ChangPageNo(int pageNo)
        {
            XmlTypeDocument doc = CurrentDocument;
            // Only a valid 1-based page raises the event. Otherwise nothing happens.
            if (doc != null && pageNo >= 1 && pageNo <= doc.PageCount)
            {
                DocPageChangedEvent?.Invoke(doc, pageNo);
            }
        }

        public void CreateNewDocument()
        {
            // The folder is named with the timestamp down to the second. Two documents made in the
            // same second get a "_2" suffix from NewFolder.
            XmlTypeDocument doc = new XmlTypeDocument { DocLocation = NewFolder(DateTime.Now.ToString("yyyyMMddHHmmss")) };
            ApplyDocType(doc, DocTypeRequest.GetDocType(IndustryConfigDAL.CurrentDocTypeGuid));
            // The info XML is written at once, so a reload keeps this document's type.
            SaveInfo(doc);
            DocumentLst.Add(doc);
            CurrentDocIndex = TotalDocCount - 1;
            ShowCurrentDocument();
        }

        public bool DeleteDocument()
        {
            XmlTypeDocument doc = CurrentDocument;
            if (doc == null)
            {
                return false;
            }
            // Removes the folder with its images and info XML.
            Directory.Delete(doc.DocLocation, true);
            DocumentLst.Remove(doc);
            // Example: deleting the third of three documents moves from index 2 to index 1.
            CurrentDocIndex = Math.Max(0, Math.Min(CurrentDocIndex, TotalDocCount - 1));
            ShowCurrentDocument();
            return true;
        }

        public void ClearDocument()
        {
            DocumentLst.ForEach(doc => Directory.Delete(doc.DocLocation, true));
            DocumentLst.Clear();
            CurrentDocIndex = 0;
            ShowCurrentDocument();
        }

        /// <summary>Deletes the 1-based pages of the current document, then shows the page at pageNo.</summary>
        public bool DeletePage(List<int> pageNos, int pageNo)
        {
            XmlTypeDocument doc = CurrentDocument;
            // Returns false when no listed number is a valid page.
            if (doc == null || !pageNos.Any(no => no >= 1 && no <= doc.PageCount))
            {
                return false;
            }
            // The indexes refer to Pages as it was before any delete, because Pages is only reread
            // after the loop. Repeated numbers are deleted once. The remaining files keep their
            // names, which still sort in page order.
            foreach (int no in pageNos.Where(no => no >= 1 && no <= doc.PageCount).Distinct())
            {
                File.Delete(doc.Pages[no - 1].ImagePath);
            }
            ReadPages(doc);
            Show(pageNo);
            return true;
        }

        /// <summary>Moves the page pageNos[0] to the place pageNos[1].</summary>
        public void MovePage(List<int> pageNos)
        {
            XmlTypeDocument doc = CurrentDocument;
            // Only the first two numbers are used, and both must be valid pages.
            if (doc == null || pageNos.Count < 2 || pageNos.Take(2).Any(no => no < 1 || no > doc.PageCount))
            {
                return;
            }
            // Example: with 4 pages and [1, 3], removing page 1 leaves 2,3,4. Inserting it at
            // index 2 gives 2,3,1,4, and Renumber writes these as 0001 to 0004.
            XmlTypePage page = doc.Pages[pageNos[0] - 1];
            doc.Pages.Remove(page);
            doc.Pages.Insert(pageNos[1] - 1, page);
            Renumber(doc);
            Show(pageNos[1]);
        }

        /// <summary>Makes a new document, next in the list, of the pages from the first selected one on.</summary>
        public bool SplitDocument(List<int> pageNos)
        {
            XmlTypeDocument doc = CurrentDocument;
            // Splitting from page 1 would leave the current document empty, so the first selected
            // page must be 2 or later.
            if (doc == null || pageNos.Count == 0 || pageNos.Min() <= 1 || pageNos.Min() > doc.PageCount)
            {
                return false;
            }
            // The new folder is named after the current document, for example "A_2", so it sorts
            // right after it on reload.
            XmlTypeDocument part = new XmlTypeDocument { DocLocation = NewFolder(doc.DocName) };
            // The new part gets the same type, but its fields start empty. No values are copied.
            ApplyDocType(part, DocTypeRequest.DocTypes.FirstOrDefault(type => type.Guid == doc.DocTypeGuid));
            // Example: with 5 pages and [5, 3], the smallest number is 3, so pages 3, 4 and 5 go
            // to the new part.
            part.Pages = doc.Pages.Skip(pageNos.Min() - 1).ToList();
            Renumber(part);
            // Rescans the current folder, which no longer holds the pages moved out.
            ReadPages(doc);
            SaveInfo(part);
            DocumentLst.Insert(CurrentDocIndex + 1, part);
            // Stays on the current document, now shortened.
            ShowCurrentDocument();
            return true;
        }

        /// <summary>Joins the next document's pages to the current one.</summary>
        public void MergeDocument()
        {
            // Does nothing on the last document, and also when the list is empty.
            if (CurrentDocIndex + 1 >= TotalDocCount)
            {
                return;
            }
            XmlTypeDocument doc = CurrentDocument;
            XmlTypeDocument next = DocumentLst[CurrentDocIndex + 1];
            doc.Pages.AddRange(next.Pages);
            // Moves the next document's files into this folder, numbered after its own pages. Only
            // then is the next folder deleted.
            Renumber(doc);
            Directory.Delete(next.DocLocation, true);
            DocumentLst.Remove(next);
            ShowCurrentDocument();
        }

        /// <summary>Copies the images into the current document before the 1-based page insertPageNo.</summary>
        public void BatchInsertPage(List<string> images, int insertPageNo, int mode)
        {
            XmlTypeDocument doc = CurrentDocument;
            if (doc == null || images == null)
            {
                return;
            }
            // Clamps the position. With 3 pages, 0 or less inserts at the front, and 10 appends at
            // index 3.
            int at = Math.Max(0, Math.Min(insertPageNo - 1, doc.PageCount));
            doc.Pages.InsertRange(at, images.Select(image =>
            {
                // GUID names cannot clash with existing page files before Renumber gives the final
                // names.
                string copy = Path.Combine(doc.DocLocation, Guid.NewGuid().ToString("N") + Path.GetExtension(image));
                File.Copy(image, copy);
                return new XmlTypePage { ImagePath = copy };
            }).ToList());
            Renumber(doc);
            Show(at + 1);
        }

        private static string IndexText(XmlTypeDocument doc)
        {
            // Writes one "name=value" line per field, in field order. No fields gives an empty
            // string.
            return string.Concat(doc.Fields.Select(field => field.FieldName + "=" + field.FieldValue + Environment.NewLine));
        }

        /// <summary>Writes the page images and the index values (TXT) under the current save path.</summary>
        private void Save(XmlTypeDocument doc)
        {
            // The output folder has the same name as the scan folder. Copies overwrite, so saving
            // again replaces earlier files.
            string folder = Path.Combine(IndustryConfigDAL.CurrentSavePath, doc.DocName);
            CommonPath.ensurePathExist(folder);
            doc.Pages.ForEach(page => File.Copy(page.ImagePath, Path.Combine(folder, Path.GetFileName(page.ImagePath)), true));
            File.WriteAllText(Path.Combine(folder, doc.DocName + ".txt"), IndexText(doc), Encoding.UTF8);
            SaveInfo(doc);
        }

        public void SaveDocument()
        {
            if (CurrentDocument != null)
            {
                Save(CurrentDocument);
            }
        }

        public void BatchSaveDocument()
        {
            // Saves every document, in list order, whether audited or not.
            DocumentLst.ForEach(Save);
        }

        /// <summary>
        /// Uploads the audited documents, page images and index values, to the configured upload
        /// URL and drops each one uploaded from the list and the scan folder.
        /// </summary>
        public void BatchSaveCommonAMSDocument()
        {
            // Takes a copy, because documents are removed from DocumentLst inside the loop.
            List<XmlTypeDocument> audited = DocumentLst.Where(doc => doc.IsAudit).ToList();
            MenuItemClickEvent?.Invoke(MenuOPTypeEnum.eMenuOPUploadDocument);
            try
            {
                using (WebClient client = new WebClient())
                {
                    for (int i = 0; i < audited.Count; i++)
                    {
                        XmlTypeDocument doc = audited[i];
                        // Each upload goes to UploadURL with the document and file names escaped
                        // into the query string.
                        Func<string, string> url = file => IndustryConfigDAL.UploadURL + "?doc=" + Uri.EscapeDataString(doc.DocName) + "&file=" + Uri.EscapeDataString(file);
                        doc.Pages.ForEach(page => client.UploadData(url(Path.GetFileName(page.ImagePath)), File.ReadAllBytes(page.ImagePath)));
                        client.UploadData(url(doc.DocName + ".txt"), Encoding.UTF8.GetBytes(IndexText(doc)));
                        // The count is 1-based: the first finished document reports 1.
                        UploadDocumentProgressEvent?.Invoke(i + 1, doc.DocName);
                        // A document is only dropped after all its files were sent. If an upload
                        // throws, the documents already sent stay removed, and finally still
                        // clamps the index and refreshes the view.
                        Directory.Delete(doc.DocLocation, true);
                        DocumentLst.Remove(doc);
                    }
                }
            }
            finally
            {
                MenuItemClickEvent?.Invoke(MenuOPTypeEnum.eMenuOPCloseProgressUI);
                CurrentDocIndex = Math.Max(0, Math.Min(CurrentDocIndex, TotalDocCount - 1));
                ShowCurrentDocument();
            }
        }

        /// <summary>Sets the field to value in every document that has it.</summary>
        public void BatchUpdateFields(string fieldName, string value)
        {
            // Documents without the field are skipped. Each changed document's info XML is
            // rewritten.
            foreach (XmlTypeDocument doc in DocumentLst.Where(doc => doc.FieldByName(fieldName) != null))
            {
                doc.FieldByName(fieldName).FieldValue = value;
                SaveInfo(doc);
            }
        }

        private void Audit(IEnumerable<XmlTypeDocument> docs, bool audit)
        {
            // Works on a copy, so passing DocumentLst itself is allowed.
            foreach (XmlTypeDocument doc in docs.ToList())
            {
                doc.IsAudit = audit;
                SaveInfo(doc);
            }
        }

        public void AuditDocument()
        {
            // Skip and Take give no document when the list is empty, so nothing is marked.
            Audit(DocumentLst.Skip(CurrentDocIndex).Take(1), true);
        }

        public void BatchAuditDocument()
        {
            Audit(DocumentLst, true);
        }

        /// <summary>Takes every document back from audited to editing.</summary>
        public void EditDocumentBatch()
        {
            Audit(DocumentLst, false);
            ShowCurrentDocument();
        }

        /// <summary>
        /// Reads the text in a zone of a page of the current document: the zone is cut out and
        /// handed to the OCR console of the running app's folder, and its text raised with EndDrawOcrEvent.
        /// </summary>
        public void ZoneOcr(int pageNo, int ocrLan, int left, int top, int width, int height)
        {
            XmlTypeDocument doc = CurrentDocument;
            if (doc == null || pageNo < 1 || pageNo > doc.PageCount || width <= 0 || height <= 0)
            {
                return;
            }
            // The zone image and the OCR report share one temp name and differ only in extension.
            string zone = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string report = Path.ChangeExtension(zone, ".xml");
            using (Bitmap page = new Bitmap(doc.Pages[pageNo - 1].ImagePath))
            using (Bitmap crop = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(crop))
            {
                // The white fill keeps any part of the zone beyond the page's edge white.
                graphics.Clear(Color.White);
                graphics.DrawImage(page, new Rectangle(0, 0, width, height), new Rectangle(left, top, width, height), GraphicsUnit.Pixel);
                crop.Save(zone, ImageFormat.Png);
            }
            string console = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OCREngineConsole.exe");
            // Passes the arguments "1", the report path, the zone path, the language number and
            // "CSV", then blocks until the console exits.
            using (Process process = Process.Start(new ProcessStartInfo(console, "1 \"" + report + "\" \"" + zone + "\" " + ocrLan + " CSV") { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(report);
            XmlNode file = xml.SelectSingleNode("/OCREngine/Files/File");
            // The report's first File node holds the path of a text file, and its trimmed contents
            // are raised. No node gives "".
            EndDrawOcrEvent?.Invoke(file == null ? "" : File.ReadAllText(file.InnerText).Trim());
        }

        /// <summary>Keeps the documents' fields, then reads the scan folder again.</summary>
        public void RefreshLookupDocument()
        {
            // Fields are written to disk first, because LoadDocuments rebuilds every document from
            // its info XML.
            DocumentLst.ForEach(SaveInfo);
            LoadDocuments();
            ShowCurrentDocument();
        }

        /// <summary>Stores the type as the current one and gives it to the current document.</summary>
        public void UpdateDocTypeToConfig(DocType docType)
        {
            // A null type is stored as an empty guid. New documents then fall back to the first
            // type through GetDocType.
            IndustryConfigDAL.WriteCurrentDocTypeGuid(docType == null ? "" : docType.Guid);
            if (CurrentDocument != null)
            {
                ApplyDocType(CurrentDocument, docType);
                SaveInfo(CurrentDocument);
            }
            ShowCurrentDocument();
        }
    }
}
