/*
 * Exercises DocumentManager against real folders. Manager lays out doc1, doc2 and so on under
 * ScanPath, with pages whose image width encodes document and page. After each operation,
 * AppFolder.PageIds can then tell which pages a document holds and in what order. Every manager
 * event is logged as a string into events, so tests can assert the exact order of notifications.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using PrisaTix.Documentlib;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemFunctionLib;
using PrisaTix.XmlDocTypeExternal;
using Xunit;

namespace Tests
{
    public class DocumentManagerTests
    {
        private readonly string app = AppFolder.Create();
        /// <summary>
        /// A fresh list per test, filled by the handlers that Manager wires.
        /// </summary>
        private readonly List<string> events = new List<string>();

        private DocumentManager Manager(params int[] pageCounts)
        {
            AppFolder.ScanPath(app, pageCounts);
            DocumentManager manager = new DocumentManager(new IndustryConfigDAL());
            // A null document is logged as "-", which is how clearing all documents shows up.
            manager.DocumentChangedEvent += (doc, total, no) => events.Add("doc " + (doc == null ? "-" : doc.DocName) + " " + no + "/" + total);
            manager.DocPageChangedEvent += (doc, page) => events.Add("page " + page);
            manager.MenuItemClickEvent += code => events.Add(code.ToString());
            manager.UploadDocumentProgressEvent += (value, name) => events.Add("progress " + value + " " + name);
            manager.EndDrawOcrEvent += text => events.Add("ocr " + text);
            return manager;
        }

        [Fact]
        public void NavigationShowsDocumentsAndPagesAndIgnoresNumbersOutOfRange()
        {
            DocumentManager manager = Manager(2, 3, 1);
            Assert.Equal(3, manager.TotalDocCount);

            manager.ChangDocNo(2);
            manager.ChangDocNo(0);
            manager.ChangDocNo(4);
            manager.ChangPageNo(3);
            manager.ChangPageNo(4);

            // ChangDocNo(2) logs the document and then its first page. Document numbers 0 and 4
            // fall outside 1 to 3, and page 4 exceeds doc2's three pages, so those calls add
            // nothing.
            Assert.Equal(new[] { "doc doc2 2/3", "page 1", "page 3" }, events);
            // CurrentDocIndex counts from zero, while ChangDocNo takes numbers from one.
            Assert.Equal(1, manager.CurrentDocIndex);
            Assert.Equal("201,202,203", AppFolder.PageIds(manager.CurrentDocument));
        }

        [Fact]
        public void PageOperationsChangeTheFiles()
        {
            DocumentManager manager = Manager(4);
            XmlTypeDocument doc = manager.CurrentDocument;

            // Page 4 moves in front of page 1, so 101,102,103,104 becomes 104,101,102,103.
            manager.MovePage(new List<int> { 4, 1 });
            Assert.Equal("104,101,102,103", AppFolder.PageIds(doc));

            // The numbers are positions in the current order, so 2 and 3 remove 101 and 102 and
            // leave 104,103. Their image files are deleted too.
            Assert.True(manager.DeletePage(new List<int> { 2, 3 }, 2));
            Assert.Equal("104,103", AppFolder.PageIds(doc));
            Assert.Equal(2, Directory.GetFiles(doc.DocLocation, "*.png").Length);
            Assert.False(manager.DeletePage(new List<int>(), 1));

            // A copy of the first page's image goes in at position 2, so 104 appears twice.
            manager.BatchInsertPage(new List<string> { manager.CurrentDocument.Pages[0].ImagePath }, 2, 0);
            Assert.Equal("104,104,103", AppFolder.PageIds(doc));
        }

        [Fact]
        public void SplitMakesTheNextDocumentAndMergeJoinsItBack()
        {
            DocumentManager manager = Manager(3, 1);

            // A split of page 1 alone is refused, and doc1 keeps all three pages, as the next
            // assertion shows.
            Assert.False(manager.SplitDocument(new List<int> { 1 }));
            // Pages 2 and 3 leave doc1 whatever their order in the list. They form a new document
            // right after it, in a folder named doc1_2.
            Assert.True(manager.SplitDocument(new List<int> { 3, 2 }));
            Assert.Equal(new[] { "101", "102,103", "201" }, manager.DocumentLst.Select(AppFolder.PageIds));
            Assert.Equal(new[] { "doc1", "doc1_2", "doc2" }, Directory.GetDirectories(Path.GetDirectoryName(manager.DocumentLst[1].DocLocation)).Select(Path.GetFileName).OrderBy(n => n));

            manager.MergeDocument();
            Assert.Equal(new[] { "101,102,103", "201" }, manager.DocumentLst.Select(AppFolder.PageIds));
            manager.ChangDocNo(2);
            // With the last document current there is nothing after it to merge, so the count
            // stays 2.
            manager.MergeDocument();
            Assert.Equal(2, manager.TotalDocCount);
        }

        [Fact]
        public void DocumentsAreCreatedDeletedAndCleared()
        {
            DocumentManager manager = Manager(1, 1);
            // The new document is appended after the two scanned ones and becomes current, at
            // index 2, carrying the current type's fields.
            manager.CreateNewDocument();
            Assert.Equal(3, manager.TotalDocCount);
            Assert.Equal(2, manager.CurrentDocIndex);
            Assert.Equal(new[] { "InvoiceNo", "Customer", "Amount" }, manager.CurrentDocument.Fields.Select(f => f.FieldName));

            manager.ChangDocNo(1);
            string first = manager.CurrentDocument.DocLocation;
            Assert.True(manager.DeleteDocument());
            Assert.False(Directory.Exists(first));
            Assert.Equal(2, manager.TotalDocCount);

            manager.ClearDocument();
            Assert.Equal(0, manager.TotalDocCount);
            Assert.False(manager.DeleteDocument());
            Assert.Equal("doc - 0/0", events.Last());
            // A new manager reading ScanPath finds nothing, so clearing also removed the folders
            // from disk.
            Assert.Empty(new DocumentManager(new IndustryConfigDAL()).DocumentLst);
        }

        [Fact]
        public void SaveWritesImagesAndIndexValuesUnderTheCurrentSavePath()
        {
            DocumentManager manager = Manager(2, 1);
            manager.CurrentDocument.FieldByName("Customer").FieldValue = "ACME";
            string output = Path.Combine(Path.GetDirectoryName(app), "Output");

            // Only the current document is written: Output gets doc1 with its two pages and an
            // index file of Name=Value lines.
            manager.SaveDocument();
            Assert.Equal(new[] { "doc1" }, Directory.GetDirectories(output).Select(Path.GetFileName));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(output, "doc1"), "*.png").Length);
            Assert.Contains("Customer=ACME", File.ReadAllLines(Path.Combine(output, "doc1", "doc1.txt")));

            manager.BatchSaveDocument();
            Assert.True(File.Exists(Path.Combine(output, "doc2", "doc2.txt")));

            manager.BatchUpdateFields("Amount", "9.50");
            // The update is persisted: a new manager reading the folders sees 9.50 in every
            // document.
            Assert.All(new DocumentManager(new IndustryConfigDAL()).DocumentLst, doc => Assert.Equal("9.50", doc.FieldByName("Amount").FieldValue));
        }

        [Fact]
        public void UploadSendsTheAuditedDocumentsAndDropsThem()
        {
            string received = Path.Combine(Path.GetDirectoryName(app), "Received");
            HttpListener server = AppFolder.Server(app, received);
            try
            {
                DocumentManager manager = Manager(2, 1, 1);
                // The first document is current when the manager opens, so doc1 and doc3 are
                // audited and doc2 is not.
                manager.AuditDocument();
                manager.ChangDocNo(3);
                manager.AuditDocument();
                events.Clear();

                manager.BatchSaveCommonAMSDocument();

                // Progress counts only audited documents: 1 for doc1, then 2 for doc3, skipping
                // doc2.
                Assert.Equal(new[] { "eMenuOPUploadDocument", "progress 1 doc1", "progress 2 doc3", "eMenuOPCloseProgressUI" }, events.Take(4));
                // Uploaded documents leave the list, and the unaudited doc2 stays.
                Assert.Equal(new[] { "doc2" }, manager.DocumentLst.Select(doc => doc.DocName));
                Assert.Equal(new[] { "doc1.txt", "p1.png", "p2.png" }, Directory.GetFiles(Path.Combine(received, "doc1")).Select(Path.GetFileName).OrderBy(n => n));
                Assert.True(File.Exists(Path.Combine(received, "doc3", "p1.png")));

                manager.EditDocumentBatch();
                Assert.False(manager.DocumentLst[0].IsAudit);
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void ZoneOcrHandsBackTheTextOfTheZone()
        {
            // The manager is built after this, so it finds the OCR engine addon named in the
            // registry.
            new VRegistry().WriteReg(Registry.LocalMachine, X86X64.FNPWebScanReg, "OCREngineAddon", "PrisaTix.FNPScan.OCREngine.FNPOCR");
            DocumentManager manager = Manager(1);
            string page = manager.CurrentDocument.Pages[0].ImagePath;
            // Overwrites the first page with two text lines, at heights 20 and 180, so that a zone
            // can pick out one.
            using (Bitmap bitmap = new Bitmap(800, 300))
            {
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.Clear(Color.White);
                graphics.DrawString("Total 815", new Font("DejaVu Sans", 30), Brushes.Black, 20, 20);
                graphics.DrawString("Customer ACME", new Font("DejaVu Sans", 30), Brushes.Black, 20, 180);
                bitmap.Save(page, ImageFormat.Png);
            }

            // Read as left 0, top 160, width 800 and height 100, the zone spans y 160 to 260. That
            // covers the line at 180 but not the one at 20, and the text arrives through
            // EndDrawOcrEvent.
            manager.ZoneOcr(1, 1, 0, 160, 800, 100);

            Assert.Equal("ocr Customer ACME", events.Last());
        }

        [Theory]
        [InlineData(1, 10, 5, "5", false, false)]
        [InlineData(2, 10, 3, "3,4", false, false)]
        [InlineData(4, 10, 6, "5,6,7,8", false, false)]
        [InlineData(4, 10, 10, "9,10", false, true)]
        [InlineData(8, 10, 2, "1,2,3,4,5,6,7,8", true, false)]
        [InlineData(8, 5, 5, "1,2,3,4,5", true, true)]
        public void ViewModesShowTheGroupThatHoldsThePage(int viewMode, int pageCount, int pageNo, string shown, bool atFirst, bool atLast)
        {
            // Each mode shows a group of that many pages, aligned to multiples of the mode. With
            // mode 4, page 6 falls in 5 to 8 and page 10 in the short last group 9,10; mode 8 on 5
            // pages shows all five.
            Assert.Equal(shown, string.Join(",", CommonCls.CalPageNosByViewMode(pageCount, pageNo, viewMode).Values));
            Assert.Equal(atFirst, CommonCls.CheckIsFirstPage(pageCount, pageNo, viewMode));
            // In every case first and previous agree, as do next and last: true only when the
            // shown group is the first, or the last.
            Assert.Equal(atFirst, CommonCls.CheckIsPreviousPage(pageCount, pageNo, viewMode));
            Assert.Equal(atLast, CommonCls.CheckIsNextPage(pageCount, pageNo, viewMode));
            Assert.Equal(atLast, CommonCls.CheckIsLastPage(pageCount, pageNo, viewMode));
        }
    }
}
