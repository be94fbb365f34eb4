/*
 * Exercises the save screen end to end. Each test builds a scan folder of documents through
 * AppFolder, hosts a SaveMainfrmCtrl in a shown form, and then acts only through the screen's own
 * toolbar, viewer context menu, index-panel buttons, key messages and synthetic mouse events.
 * Results are read back from the DocumentManager, the viewer, the list rows, the files on disk and
 * the configuration as AppFolder.Stored reloads it. Viewer operations are armed by a menu entry
 * and applied by a later click on the page. Dialogs a command opens are answered by handlers
 * registered with AppFolder.WhenShown around that command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using PrisaTix.CommonSaveDocumentUserCtrlLib;
using PrisaTix.DocTypeMC;
using PrisaTix.Documentlib;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.GDTWControlProfileLib;
using PrisaTix.ImageViewerCtrl;
using PrisaTix.IndexShowCtrl;
using PrisaTix.ScanUISICtrlLib;
using PrisaTix.SystemAdminUserCtrl;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;
using Xunit;

namespace Tests
{
    /// <summary>The review-and-save screen as the save example joins it, driven through its own controls.</summary>
    public class SaveScreenTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own application folder, which the scan path, configuration
        /// edits and HTTP listener below are all built on.
        /// </summary>
        private readonly string app = AppFolder.Create();
        /// <summary>
        /// Every form Open has shown, so Dispose can close them; a test that calls Open twice
        /// leaves two forms here.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Replaced on each Open call, so the helpers always act on the most recently opened
        /// screen.
        /// </summary>
        private SaveMainfrmCtrl screen;
        private DocumentManager manager;

        /// <summary>
        /// Lays out one scan-path document per argument, each with that many pages, then builds a
        /// new manager over a new configuration object and joins it to a new screen. For example,
        /// Open(3, 5, 1) gives three documents of three, five and one pages. The form is shown
        /// before Init, so the screen already has handles and its 1050 by 536 layout when Init
        /// displays the first document.
        /// </summary>
        private void Open(params int[] pageCounts)
        {
            AppFolder.ScanPath(app, pageCounts);
            manager = new DocumentManager(new IndustryConfigDAL());
            screen = new SaveMainfrmCtrl { Dock = DockStyle.Fill };
            Form form = new Form { ClientSize = new Size(1050, 536) };
            form.Controls.Add(screen);
            form.Show();
            forms.Add(form);
            screen.Init(manager);
        }

        public void Dispose()
        {
            // Closing a shown form also disposes the screen and the other controls it holds.
            forms.ForEach(form => form.Close());
        }

        private T Part<T>(string name)
        {
            // Reads a named child control of the screen through AppFolder.Field, so the name must
            // match the screen's field exactly.
            return AppFolder.Field<T>(screen, name);
        }

        private ImageViewerUserCtrl Viewer
        {
            get { return Part<ImageViewerUserCtrl>("imageViewer"); }
        }

        private static void Press(IEnumerable<ToolStripItem> items, MenuOPTypeEnum code)
        {
            // Single throws unless exactly one item carries the code as its Tag, so a missing or
            // duplicated command fails the test here rather than clicking nothing. Equals on the
            // boxed enum is false for an item whose Tag is null or of another type.
            items.Single(item => code.Equals(item.Tag)).PerformClick();
        }

        private void Toolbar(MenuOPTypeEnum code)
        {
            // Commands go through the ToolStrip inside the save toolbar control, raising the same
            // click events a user's click would.
            Press(AppFolder.Field<ToolStrip>(Part<CommonSaveToolBarUserCtrl>("saveToolBarUserCtrl"), "toolStrip").Items.Cast<ToolStripItem>(), code);
        }

        private void ViewerMenu(MenuOPTypeEnum code)
        {
            // The viewer's context menu is where the arm-then-click operations, such as mirror,
            // delete, move or split, are chosen.
            Press(AppFolder.Field<ContextMenuStrip>(Viewer, "popMenu").Items.Cast<ToolStripItem>(), code);
        }

        private void IndexButton(MenuOPTypeEnum code)
        {
            // Switches to the upload tab before every index command, then clicks the single button
            // in the index panel whose Tag equals the code.
            Part<TabControl>("fnpSaveTag").SelectedTab = Part<TabPage>("uploadServerTag");
            AppFolder.Field<FlowLayoutPanel>(Part<IndexShowUserCtrl>("indexShow"), "buttonPanel").Controls.Cast<Button>().Single(button => code.Equals(button.Tag)).PerformClick();
        }

        private void ClickPage()
        {
            // Presses and releases at the centre of the viewer, which applies whatever operation
            // is armed to the page drawn there.
            AppFolder.Mouse(Viewer, "OnMouseDown", MouseButtons.Left, Viewer.ClientSize.Width / 2, Viewer.ClientSize.Height / 2);
            AppFolder.Mouse(Viewer, "OnMouseUp", MouseButtons.Left, Viewer.ClientSize.Width / 2, Viewer.ClientSize.Height / 2);
        }

        /// <summary>A key pressed while the document list has the focus: the message loop hands it to the focused control first.</summary>
        private void Key(Keys key)
        {
            ListView list = AppFolder.Field<ListView>(Part<CommonDocListCtrl>("docListCtrl"), "list");
            // Focus fails on a control that is hidden or has no handle, so this also checks that
            // Open left the list usable.
            Assert.True(list.Focus());
            // 0x0100 is the Win32 WM_KEYDOWN message, with the key code as its wParam.
            Message message = Message.Create(list.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage runs the pre-dispatch key handling of the list and its parent
            // chain, the path a real key press takes before it reaches the list.
            list.PreProcessMessage(ref message);
        }

        [Fact]
        public void InitShowsTheFirstDocumentWithThePanelsTheConfigurationAllows()
        {
            // Two documents, of two and one pages: the list shows two rows and the viewer opens on
            // page 1 of the first.
            Open(2, 1);
            Assert.False(Part<SplitContainer>("splitContainer").Panel1Collapsed);
            Assert.Equal(new[] { "localSaveTag", "uploadServerTag" }, Part<TabControl>("fnpSaveTag").TabPages.Cast<TabPage>().Select(tab => tab.Name));
            Assert.Equal(AppFolder.Stored().CurrentSavePath, Part<TextBox>("pathTxt").Text);
            Assert.Equal(1, Viewer.PageNo);
            Assert.Equal(2, AppFolder.Field<ListView>(Part<CommonDocListCtrl>("docListCtrl"), "list").Items.Count);

            // With upload by URL switched off in the configuration, a newly opened screen keeps
            // only the local save tab.
            AppFolder.Configure(app, "UploadDocumentByURL=0");
            Open(2, 1);
            Assert.Equal(new[] { "localSaveTag" }, Part<TabControl>("fnpSaveTag").TabPages.Cast<TabPage>().Select(tab => tab.Name));
        }

        [Fact]
        public void FrontScanOrNoDocumentTypeResetsTheConfigurationAndHidesTheLeftPanel()
        {
            // A front-scan application type makes Init rewrite these settings, as the reloaded
            // configuration below shows: barcode splitting off, append scanning on and the current
            // document type cleared.
            AppFolder.Configure(app, "ApplicationType=FRONTSCAN", "NeedBarcodeSplit=1", "AppendScan=0", "CurrentDocTypeGuid=x");
            Open(1);
            Assert.True(Part<SplitContainer>("splitContainer").Panel1Collapsed);
            IndustryConfigDAL stored = AppFolder.Stored();
            Assert.False(stored.NeedBarcodeSplit);
            Assert.True(stored.AppendScan);
            Assert.Equal("", stored.CurrentDocTypeGuid);

            // A normal scan whose Invoice document type file is gone also collapses the left
            // panel.
            AppFolder.Configure(app, "ApplicationType=NORMALSCAN");
            File.Delete(Path.Combine(app, "Config", "DocType", "Invoice.xml"));
            Open(1);
            Assert.True(Part<SplitContainer>("splitContainer").Panel1Collapsed);
        }

        [Fact]
        public void ToolbarGoesThroughDocumentsAndPages()
        {
            Open(3, 5, 1);
            List<int> docs = new List<int>();
            // Traced over documents 0 to 2: next 1, last 2, next stays 2, former 1, first 0,
            // former stays 0, current stays 0. Navigation stops at both ends instead of wrapping.
            foreach (MenuOPTypeEnum code in new[] { MenuOPTypeEnum.eMenuOPSubsequentDocument, MenuOPTypeEnum.eMenuOPLastDocument, MenuOPTypeEnum.eMenuOPSubsequentDocument,
                MenuOPTypeEnum.eMenuOPFormerDocument, MenuOPTypeEnum.eMenuOPFirstDocumnet, MenuOPTypeEnum.eMenuOPFormerDocument, MenuOPTypeEnum.eMenuOPCurrentDocument })
            {
                Toolbar(code);
                docs.Add(manager.CurrentDocIndex);
            }
            Assert.Equal(new[] { 1, 2, 2, 1, 0, 0, 0 }, docs);

            // Document 1 has five pages: next 2, last 5, next stays 5, previous 4, first 1,
            // previous stays 1.
            Toolbar(MenuOPTypeEnum.eMenuOPSubsequentDocument);
            List<int> pages = new List<int>();
            foreach (MenuOPTypeEnum code in new[] { MenuOPTypeEnum.eMenuOPNextPage, MenuOPTypeEnum.eMenuOPLastPage, MenuOPTypeEnum.eMenuOPNextPage,
                MenuOPTypeEnum.eMenuOPPreviousPage, MenuOPTypeEnum.eMenuOPFirstPage, MenuOPTypeEnum.eMenuOPPreviousPage })
            {
                Toolbar(code);
                pages.Add(Viewer.PageNo);
            }
            Assert.Equal(new[] { 2, 5, 5, 4, 1, 1 }, pages);

            // After 四页显示 the page commands step differently: from page 1, next lands on page 5 and
            // previous then on page 4.
            ViewerMenu(MenuOPTypeEnum.四页显示);
            Toolbar(MenuOPTypeEnum.eMenuOPNextPage);
            Assert.Equal(5, Viewer.PageNo);
            Toolbar(MenuOPTypeEnum.eMenuOPPreviousPage);
            Assert.Equal(4, Viewer.PageNo);
        }

        [Fact]
        public void ViewerMenuRotatesMirrorsFlipsDeletesMovesAndSplitsPages()
        {
            Open(4);
            XmlTypeDocument doc = manager.CurrentDocument;
            // A 101 by 50 image with a single black pixel in its top-left corner replaces the
            // first page, so its orientation can be traced.
            using (Bitmap marked = new Bitmap(101, 50))
            {
                marked.SetPixel(0, 0, Color.Black);
                marked.Save(doc.Pages[0].ImagePath, ImageFormat.Png);
            }
            // Reads the bottom-right pixel from the file on disk, so it checks what the operations
            // wrote rather than what the viewer shows.
            Func<Color> corner = () => { using (Bitmap page = new Bitmap(doc.Pages[0].ImagePath)) return page.GetPixel(page.Width - 1, page.Height - 1); };
            // Mirror moves the black pixel from (0,0) to (100,0), and flip then moves it to
            // (100,49), the bottom-right corner.
            ViewerMenu(MenuOPTypeEnum.eMenuOPMirror);
            ClickPage();
            ViewerMenu(MenuOPTypeEnum.eMenuOPFlip);
            ClickPage();
            Assert.Equal(Color.Black.ToArgb(), corner().ToArgb());
            ViewerMenu(MenuOPTypeEnum.eMenuOPRotateClockWise);
            ClickPage();
            // The first page's entry reads 50 once its 101 by 50 image is turned, while the other
            // three entries are unchanged.
            Assert.Equal("50,102,103,104", AppFolder.PageIds(doc));

            // Delete stays armed while next page moves to the second page, so the click removes
            // that page rather than the first.
            ViewerMenu(MenuOPTypeEnum.eMenuOPDeletePage);
            Toolbar(MenuOPTypeEnum.eMenuOPNextPage);
            ClickPage();
            Assert.Equal("50,103,104", AppFolder.PageIds(doc));

            // Move is armed on the first page and the click picks that page; the click on the last
            // page then drops it there.
            Toolbar(MenuOPTypeEnum.eMenuOPFirstPage);
            ViewerMenu(MenuOPTypeEnum.eMenuOPMovePage);
            ClickPage();
            Toolbar(MenuOPTypeEnum.eMenuOPLastPage);
            ClickPage();
            Assert.Equal("103,104,50", AppFolder.PageIds(manager.CurrentDocument));

            // Split is armed, and the click on the second page starts a new document there, giving
            // [103] and [104,50].
            ViewerMenu(MenuOPTypeEnum.eMenuOPSplit);
            Toolbar(MenuOPTypeEnum.eMenuOPFirstPage);
            Toolbar(MenuOPTypeEnum.eMenuOPNextPage);
            ClickPage();
            Assert.Equal(new[] { "103", "104,50" }, manager.DocumentLst.Select(AppFolder.PageIds));
        }

        [Fact]
        public void EscapeLeavesTheOperationAndF5ReadsTheScanFolderAgain()
        {
            Open(2);
            // Escape disarms the pending delete, so the following click leaves both pages in
            // place.
            ViewerMenu(MenuOPTypeEnum.eMenuOPDeletePage);
            Key(Keys.Escape);
            ClickPage();
            Assert.Equal(2, manager.CurrentDocument.PageCount);

            // A new, empty folder in the scan path becomes a second document once F5 reads the
            // folder again, taking the count from one to two.
            Directory.CreateDirectory(Path.Combine(AppFolder.Stored().ScanPath, "doc9"));
            Key(Keys.F5);
            Assert.Equal(2, manager.TotalDocCount);
        }

        [Fact]
        public void ToolbarCreatesDeletesMergesAndClearsDocuments()
        {
            // Three documents of one, two and one pages; new document appends a fourth.
            Open(1, 2, 1);
            Toolbar(MenuOPTypeEnum.eMenuOPNewDocument);
            Assert.Equal(4, manager.TotalDocCount);
            Toolbar(MenuOPTypeEnum.eMenuOPFirstDocumnet);
            // Merge joins the current first document with the one after it, keeping page order:
            // 101, then 201 and 202.
            Toolbar(MenuOPTypeEnum.eMenuOPMarge);
            Assert.Equal("101,201,202", AppFolder.PageIds(manager.CurrentDocument));
            // Deleting the merged document leaves doc3 at the front, since doc2's pages went into
            // the merge.
            Toolbar(MenuOPTypeEnum.eMenuOPDeleteDocument);
            Assert.Equal(new[] { "doc3" }, manager.DocumentLst.Take(1).Select(doc => doc.DocName));
            // Clear removes every document and leaves the viewer at page number 0.
            Toolbar(MenuOPTypeEnum.eMenuOPClearDocument);
            Assert.Equal(0, manager.TotalDocCount);
            Assert.Equal(0, Viewer.PageNo);
        }

        [Fact]
        public void AuditMarksTheDocumentAndBatchCommandsMarkOrUnmarkAll()
        {
            Open(1, 1);
            ListView rows = AppFolder.Field<ListView>(Part<CommonDocListCtrl>("docListCtrl"), "list");
            // Auditing checks only the current document's row.
            Toolbar(MenuOPTypeEnum.eMenuOPAuditDocument);
            Assert.Equal(new[] { true, false }, rows.Items.Cast<ListViewItem>().Select(row => row.Checked));
            // Batch audit sets IsAudit on every document.
            Toolbar(MenuOPTypeEnum.eMenuOPBatchAuditDocument);
            Assert.All(manager.DocumentLst, doc => Assert.True(doc.IsAudit));
            // EditDocumentBatch then unchecks every row.
            Toolbar(MenuOPTypeEnum.eMenuOPEditDocumentBatch);
            Assert.Equal(new[] { false, false }, rows.Items.Cast<ListViewItem>().Select(row => row.Checked));
        }

        [Fact]
        public void BatchModifyGivesEveryDocumentTheValueUntilCancelled()
        {
            Open(1, 1);
            int shown = 0;
            // The handler answers each BatchModifyFieldFrm the command shows: OK the first time
            // and Cancel the second. A count of 2 shows that the command reopens the dialog after
            // OK and stops on Cancel.
            using (AppFolder.WhenShown<BatchModifyFieldFrm>(batch =>
            {
                AppFolder.Field<ComboBox>(batch, "fields").SelectedItem = "Customer";
                AppFolder.Field<TextBox>(batch, "value").Text = "ACME";
                batch.DialogResult = ++shown == 1 ? DialogResult.OK : DialogResult.Cancel;
            }))
            {
                IndexButton(MenuOPTypeEnum.eMenuOPBatchModifyFieldValue);
            }
            Assert.Equal(2, shown);
            // The one OK gave the value to both documents.
            Assert.All(manager.DocumentLst, doc => Assert.Equal("ACME", doc.FieldByName("Customer").FieldValue));
        }

        [Fact]
        public void ZoneOcrReadsADraggedZoneIntoTheField()
        {
            // Registers the OCR engine add-in under the scan registry key before the screen opens.
            new VRegistry().WriteReg(Registry.LocalMachine, X86X64.FNPWebScanReg, "OCREngineAddon", "PrisaTix.FNPScan.OCREngine.FNPOCR");
            Open(1);
            // A white 800 by 400 page with the text drawn at (150, 140) is saved over the first
            // page's image.
            using (Bitmap page = new Bitmap(800, 400))
            {
                Graphics graphics = Graphics.FromImage(page);
                graphics.Clear(Color.White);
                graphics.DrawString("INV 4711", new Font("DejaVu Sans", 48), Brushes.Black, 150, 140);
                page.Save(manager.CurrentDocument.Pages[0].ImagePath, ImageFormat.Png);
            }
            // Shows the current document again, so the viewer picks up the rewritten image.
            Toolbar(MenuOPTypeEnum.eMenuOPCurrentDocument);

            IndexButton(MenuOPTypeEnum.eMenuOPOcrPage);
            Size view = Viewer.ClientSize;
            // Assumes the viewer fits the whole page and centres it. For example, a 600 by 400
            // view gives a scale of min(0.75, 1) = 0.75, so the page is drawn 600 by 300 with its
            // top at (400 - 300) / 2 = 50.
            float scale = Math.Min(view.Width / 800f, view.Height / 400f);
            Rectangle drawn = new Rectangle((view.Width - (int)(800 * scale)) / 2, (view.Height - (int)(400 * scale)) / 2, (int)(800 * scale), (int)(400 * scale));
            // The drag runs from 2 pixels inside the drawn page's top-left to 2 pixels inside its
            // bottom-right, so the zone covers nearly the whole page and the text.
            AppFolder.Mouse(Viewer, "OnMouseDown", MouseButtons.Left, drawn.Left + 2, drawn.Top + 2);
            AppFolder.Mouse(Viewer, "OnMouseUp", MouseButtons.Left, drawn.Right - 2, drawn.Bottom - 2);

            Assert.Equal("INV 4711", manager.CurrentDocument.FieldByName("InvoiceNo").FieldValue);
        }

        [Fact]
        public void IndexZoneEditorKeepsADrawnZoneOnYesOnly()
        {
            Open(1);
            // The same drag is answered No and then Yes: No leaves the zone at zeros, while Yes
            // stores Left 4, Top 10, Width 10 and Height 10.
            foreach (string answer in new[] { "No", "Yes" })
            {
                using (AppFolder.WhenShown<ZoomAreaMCFrm>(editor =>
                {
                    ImageViewerUserCtrl viewer = AppFolder.Field<ImageViewerUserCtrl>(editor, "viewer");
                    // Fixes the editor's client size before drawing, so the 20 by 20 drag in its
                    // viewer always gives the same zone.
                    editor.ClientSize = new Size(220 + 204, 100 + 34);
                    AppFolder.Mouse(viewer, "OnMouseDown", MouseButtons.Left, 10, 20);
                    AppFolder.Mouse(viewer, "OnMouseUp", MouseButtons.Left, 30, 40);
                    ((Button)editor.Controls.Find(answer, true)[0]).PerformClick();
                }))
                {
                    IndexButton(MenuOPTypeEnum.eMenuOPIndexZoom);
                }
                FieldSetting zone = manager.CurrentDocument.FieldByName("InvoiceNo").FieldSetting;
                Assert.Equal(answer == "Yes" ? new[] { 4, 10, 10, 10 } : new[] { 0, 0, 0, 0 }, new[] { zone.Left, zone.Top, zone.Width, zone.Height });
            }
            // Reloading the document info file shows that Yes also wrote the zone to disk, not
            // only to the document in memory.
            XmlTypeDocument stored = new XmlTypeDocument();
            stored.LoadFromXml(CommonPath.GetDocumentInfoPath(manager.CurrentDocument.DocLocation));
            Assert.Equal(4, stored.FieldByName("InvoiceNo").FieldSetting.Left);

            // A page that can no longer be read: the user is told, instead of nothing happening.
            File.Delete(manager.CurrentDocument.Pages[0].ImagePath);
            int told = 0;
            // Counts message boxes by type name and leaves any other form that shows alone.
            using (AppFolder.WhenShown<Form>(form => { if (form.GetType().Name == "MessageBoxForm") { told++; form.Close(); } }))
            {
                IndexButton(MenuOPTypeEnum.eMenuOPIndexZoom);
            }
            Assert.Equal(1, told);
        }

        [Fact]
        public void SaveAndSaveAllWriteToTheTypedPath()
        {
            Open(1, 1);
            // A folder beside the application folder, typed into the path box in place of the
            // configured one.
            string typed = Path.Combine(Path.GetDirectoryName(app), "Typed");
            Part<TextBox>("pathTxt").Text = typed;
            // Save writes only the current document, as one folder named after it.
            Toolbar(MenuOPTypeEnum.eMenuOPSave);
            Assert.Equal(new[] { "doc1" }, Directory.GetDirectories(typed).Select(Path.GetFileName));
            // Save batch adds the rest, each folder holding a text file named after its document;
            // the typed path also becomes the stored CurrentSavePath.
            Toolbar(MenuOPTypeEnum.eMenuOPSaveBatch);
            Assert.True(File.Exists(Path.Combine(typed, "doc2", "doc2.txt")));
            Assert.Equal(typed, AppFolder.Stored().CurrentSavePath);
        }

        [Fact]
        public void UploadShowsProgressAndClosesTheScreenWhenNothingIsLeft()
        {
            string received = Path.Combine(Path.GetDirectoryName(app), "Received");
            // A local HTTP listener for the application folder; the final check reads what it
            // received as folders under Received.
            HttpListener server = AppFolder.Server(app, received);
            Open(1, 1, 1);
            int closed = 0;
            screen.CloseSaveUI += () => closed++;
            List<int> progress = new List<int>();
            // Samples the progress bar's value each time the manager reports upload progress.
            manager.UploadDocumentProgressEvent += (value, name) => progress.Add(AppFolder.Field<ProgressBar>(Part<ProgressUI>("progressUI"), "bar").Value);

            // With doc2's row checked, the merge-collect-and-save command uploads doc2 and drops
            // it from the list, and the screen stays open with two documents left.
            AppFolder.Field<ListView>(Part<CommonDocListCtrl>("docListCtrl"), "list").Items[1].Checked = true;
            Toolbar(MenuOPTypeEnum.eMenuOPMargeDocCollectDataExAndBatchSaveCommonAMS);
            Assert.Equal(new[] { "doc1", "doc3" }, manager.DocumentLst.Select(doc => doc.DocName));
            Assert.Equal(0, closed);

            // Once every document is audited, the batch upload sends doc1 and doc3. Progress read
            // 1 for the earlier upload, then 1 and 2 for this pair. Afterwards the progress
            // control is gone and CloseSaveUI has fired once, since no document is left.
            Toolbar(MenuOPTypeEnum.eMenuOPBatchAuditDocument);
            Toolbar(MenuOPTypeEnum.eMenuOPSaveBatchCommonAMS);
            server.Stop();

            Assert.Equal(new[] { 1, 1, 2 }, progress);
            Assert.Null(Part<ProgressUI>("progressUI"));
            Assert.Equal(1, closed);
            Assert.Equal(new[] { "doc1", "doc2", "doc3" }, Directory.GetDirectories(received).Select(Path.GetFileName).OrderBy(name => name));
        }

        [Fact]
        public void SettingsLanguageAboutAndSystemCommandsOpenTheirDialogs()
        {
            Open(1);
            List<string> opened = new List<string>();
            // Each handler answers its own dialog as it appears by setting a box and pressing OK.
            // The last handler only records and closes About, Mainfrm and SystemLoginFrm, and
            // leaves every other form alone.
            using (AppFolder.WhenShown<ScanInitSettingFrm>(form => { ((CheckBox)form.Controls.Find("NeedPageSplit", true)[0]).Checked = true; ((Button)form.Controls.Find("OK", true)[0]).PerformClick(); }))
            using (AppFolder.WhenShown<AdvanceScanSettingFrm>(form => { ((CheckBox)form.Controls.Find("NormalScan", true)[0]).Checked = true; ((Button)form.Controls.Find("OK", true)[0]).PerformClick(); }))
            using (AppFolder.WhenShown<MulLanForm>(form => { AppFolder.Field<ListBox>(form, "languages").SelectedItem = "English"; ((Button)form.Controls.Find("OK", true)[0]).PerformClick(); }))
            using (AppFolder.WhenShown<Form>(form => { if (form is AboutFrm || form is Mainfrm || form is SystemLoginFrm) { opened.Add(form.GetType().Name); form.Close(); } }))
            {
                Toolbar(MenuOPTypeEnum.eMenuOPScanInitSetting);
                Toolbar(MenuOPTypeEnum.eMenuOPAdvancedScanSetting);
                Toolbar(MenuOPTypeEnum.eMenuOPMulLang);
                Toolbar(MenuOPTypeEnum.eMenuOPAbout);
                // System settings opens Mainfrm at first, and SystemLoginFrm once LoginByURL is
                // set on the manager's configuration.
                Toolbar(MenuOPTypeEnum.eMenuOPSystemSetting);
                manager.IndustryConfigDAL.LoginByURL = true;
                Toolbar(MenuOPTypeEnum.eMenuOPSystemSetting);
            }
            Assert.True(AppFolder.Stored().NeedPageSplit);
            Assert.True(AppFolder.Stored().NormalScan);
            // The first index button reads Zone OCR after English was chosen in the language
            // dialog.
            Assert.Equal("Zone OCR", AppFolder.Field<FlowLayoutPanel>(Part<IndexShowUserCtrl>("indexShow"), "buttonPanel").Controls[0].Text);
            Assert.Equal(new[] { "AboutFrm", "Mainfrm", "SystemLoginFrm" }, opened);
        }
    }
}
