/*
 * Tests the screen's parts one at a time, outside SaveMainfrmCtrl: the image viewer, the index
 * panel, the document list and the save toolbar. Each is hosted alone in a shown form of known
 * size, so click positions map to known pages and pixels. Documents come from a DocumentManager
 * built over an AppFolder scan folder. Results are read from the viewer's selections and events,
 * the document fields and the stored configuration.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrisaTix.Documentlib;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.ImageViewerCtrl;
using PrisaTix.IndexShowCtrl;
using PrisaTix.ScanUISICtrlLib;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test instance creates its own application folder through AppFolder.Create.
    /// </summary>
    public class ScanControlsTests
    {
        private readonly string app = AppFolder.Create();

        /// <summary>A control placed in a shown form of the given client size.</summary>
        private static T Placed<T>(T control, int width, int height) where T : Control
        {
            Form form = new Form { ClientSize = new Size(width, height) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // Once the form is shown, the docked control fills the whole client area, so its size
            // is the given width and height.
            form.Show();
            return control;
        }

        private static void Click(Control control, int x, int y)
        {
            AppFolder.Mouse(control, "OnMouseDown", MouseButtons.Left, x, y);
            AppFolder.Mouse(control, "OnMouseUp", MouseButtons.Left, x, y);
        }

        private ImageViewerUserCtrl Viewer(XmlTypeDocument doc)
        {
            // A 400 by 200 viewer: in two-page view each page gets a 200 by 200 half, and after
            // 四页显示 each page gets a 200 by 100 cell.
            ImageViewerUserCtrl viewer = Placed(new ImageViewerUserCtrl(), 400, 200);
            viewer.DisplayImageDoc(doc);
            return viewer;
        }

        [Fact]
        public void ViewerShowsTheGroupOfPagesOfItsViewMode()
        {
            AppFolder.ScanPath(app, 10);
            XmlTypeDocument doc = new DocumentManager(new IndustryConfigDAL()).CurrentDocument;
            ImageViewerUserCtrl viewer = Viewer(doc);
            viewer.ExecuteOp(MenuOPTypeEnum.四页显示);
            // Showing page 6 displays pages 5 to 8 in a 2 by 2 grid, and clicking each cell's
            // centre selects 5, 6, 7 and 8 in reading order.
            viewer.DisplayImagePage(doc, 6);

            List<int> clicked = new List<int>();
            foreach (Point cell in new[] { new Point(100, 50), new Point(300, 50), new Point(100, 150), new Point(300, 150) })
            {
                Click(viewer, cell.X, cell.Y);
                clicked.AddRange(viewer.GetSelectPageNos());
            }
            Assert.Equal(new[] { 5, 6, 7, 8 }, clicked);
            Assert.Equal(4, viewer.ViewMode);

            // An unrelated command leaves the view mode at 4.
            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPSave);
            Assert.Equal(4, viewer.ViewMode);
        }

        [Fact]
        public void ViewerRotatesTheClickedPageFileAndMovesPageToTarget()
        {
            AppFolder.ScanPath(app, 2);
            XmlTypeDocument doc = new DocumentManager(new IndustryConfigDAL()).CurrentDocument;
            ImageViewerUserCtrl viewer = Viewer(doc);
            viewer.ExecuteOp(MenuOPTypeEnum.双页显示);

            // The click at (300, 100) lands in the right half, on page 2, and its 102 by 50 image
            // file becomes 50 by 102.
            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPRotateClockWise);
            Click(viewer, 300, 100);
            using (Image turned = Image.FromFile(doc.Pages[1].ImagePath))
            {
                Assert.Equal(new Size(50, 102), turned.Size);
            }

            List<List<int>> moves = new List<List<int>>();
            viewer.ExecuteMovePageEvent += () => moves.Add(viewer.GetSelectPageNos());
            // The first click picks the page to move and raises nothing. The second click, on page
            // 1, raises the event once with source 2, then target 1.
            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPMovePage);
            Click(viewer, 300, 100);
            Assert.Empty(moves);
            Click(viewer, 100, 100);
            Assert.Equal(new[] { 2, 1 }, Assert.Single(moves));
        }

        [Fact]
        public void ViewerReportsADraggedZoneInImagePixels()
        {
            AppFolder.ScanPath(app, 1);
            DocumentManager manager = new DocumentManager(new IndustryConfigDAL());
            XmlTypeDocument doc = manager.CurrentDocument;
            // A blank 800 by 400 page fills the 400 by 200 viewer exactly at half scale.
            using (Bitmap page = new Bitmap(800, 400))
            {
                page.Save(doc.Pages[0].ImagePath);
            }
            ImageViewerUserCtrl viewer = Viewer(doc);
            List<Rectangle> zones = new List<Rectangle>();
            viewer.ZoonChangedEvent += (pageNo, left, top, width, height) => zones.Add(new Rectangle(left, top, width, height));

            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPOcrPage);
            // The drag from (100, 50) to (200, 100) covers 100 by 50 on screen. Doubled into image
            // pixels, it is reported as left 200, top 100, width 200 and height 100, and the move
            // in between adds no zone.
            AppFolder.Mouse(viewer, "OnMouseDown", MouseButtons.Left, 100, 50);
            AppFolder.Mouse(viewer, "OnMouseMove", MouseButtons.Left, 150, 80);
            AppFolder.Mouse(viewer, "OnMouseUp", MouseButtons.Left, 200, 100);

            Assert.Equal(new Rectangle(200, 100, 200, 100), Assert.Single(zones));

            // Clear operate disarms zone drawing, so a later click reports nothing.
            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPClearOperate);
            Click(viewer, 100, 50);
            Assert.Single(zones);
        }

        [Fact]
        public void IndexPanelEditsTheFieldsOfTheDocumentAndTakesOcrResults()
        {
            AppFolder.ScanPath(app, 1);
            DocumentManager manager = new DocumentManager(new IndustryConfigDAL());
            IndexShowUserCtrl index = Placed(new IndexShowUserCtrl(), 300, 300);
            index.Init(manager);
            index.ShowDocument(manager.CurrentDocument, 1, 1);
            Dictionary<string, TextBox> boxes = AppFolder.Field<Dictionary<string, TextBox>>(index, "fieldBoxes");
            // The boxes come in the order of the document type's fields.
            Assert.Equal(new[] { "InvoiceNo", "Customer", "Amount" }, boxes.Keys);
            TableLayoutPanel fields = AppFolder.Field<TableLayoutPanel>(index, "fieldPanel");
            foreach (TextBox box in boxes.Values)
            {
                // The control just before each box starts at or below the box's top, and by no
                // more than the box's height.
                Assert.InRange(fields.Controls[fields.Controls.IndexOf(box) - 1].Top - box.Top, 0, box.Height);
            }

            // Typing in a box updates the document's field straight away.
            boxes["Amount"].Text = "12.00";
            Assert.Equal("12.00", manager.CurrentDocument.FieldByName("Amount").FieldValue);

            List<string> started = new List<string>();
            index.StartDrawOcrEvent += (pageNo, lan, left, top, width, height) => started.Add(pageNo + ":" + left + "," + top);
            // While NeedDrawOcr is off, a zone change does not start OCR drawing.
            index.ZoonChangedEvent(1, 5, 6, 7, 8);
            Assert.Empty(started);
            index.NeedDrawOcr = true;
            // With it on, a pop-up menu zone for Customer followed by an OCR result gives one
            // start event, for page 1 at (10, 20), and puts the result into Customer.
            index.PopMenuOCRChangedEvent(1, 1, 10, 20, 30, 40, "Customer");
            index.GetOcrResult("ACME");
            Assert.Equal(new[] { "1:10,20" }, started);
            Assert.Equal("ACME", manager.CurrentDocument.FieldByName("Customer").FieldValue);
        }

        [Fact]
        public void DocumentListGoesToTheClickedDocumentAndCollectsMarks()
        {
            AppFolder.ScanPath(app, 1, 1, 1);
            DocumentManager manager = new DocumentManager(new IndustryConfigDAL());
            CommonDocListCtrl list = Placed(new CommonDocListCtrl(), 300, 300);
            list.Init(manager);
            // The list follows the manager's document changes through this subscription.
            manager.DocumentChangedEvent += list.ShowDocument;
            ListView rows = AppFolder.Field<ListView>(list, "list");

            // Selecting the third row makes document 2 current.
            rows.Items[2].Selected = true;
            Assert.Equal(2, manager.CurrentDocIndex);

            // CollectData copies each row's check mark into the matching document's IsAudit.
            rows.Items[1].Checked = true;
            list.CollectData();
            Assert.Equal(new[] { false, true, false }, manager.DocumentLst.Select(doc => doc.IsAudit));
        }

        [Fact]
        public void ToolbarButtonsRaiseTheirCodesAndTheSavePathReachesTheConfig()
        {
            IndustryConfigDAL config = new IndustryConfigDAL();
            CommonSaveToolBarUserCtrl toolbar = Placed(new CommonSaveToolBarUserCtrl(), 600, 45);
            toolbar.SetSavePath("/nowhere");
            toolbar.Init(config);
            List<MenuOPTypeEnum> raised = new List<MenuOPTypeEnum>();
            toolbar.MenuItemClickEvent += raised.Add;
            ToolStripItem save = AppFolder.Field<ToolStrip>(toolbar, "toolStrip").Items.Cast<ToolStripItem>().Single(item => item.Text == "保存");

            save.PerformClick();
            // SetSavePath after Init writes the path to the configuration, as a freshly read
            // IndustryConfigDAL shows.
            toolbar.SetSavePath("/tmp/typed");

            Assert.Equal(MenuOPTypeEnum.eMenuOPSave, Assert.Single(raised));
            IndustryConfigDAL stored = new IndustryConfigDAL();
            stored.ReadConfig();
            Assert.Equal("/tmp/typed", stored.CurrentSavePath);
        }
    }
}
