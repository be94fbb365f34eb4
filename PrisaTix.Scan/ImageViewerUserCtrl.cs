/*
 * Draws a document's page images in a grid scaled to the control and turns mouse input into page
 * operations. ExecuteOp sets either the layout (ViewMode, zoom, fit) or the current operation.
 * PageRectangles works out where each shown page sits, and it is recomputed for painting, hit
 * testing and zone conversion so the three agree. Page images are cached by file path, and
 * Transform rewrites a file and replaces its cache entry. A drag in the eMenuOPOcrPage mode ends
 * in EndZone, which also keeps the zone for the popup menu's OCR items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using PrisaTix.FNPScan.OCREngine;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.ImageViewerCtrl
{
    /// <summary>
    /// Shows the pages of a document, ViewMode pages at a time. A click selects a page, or, in an
    /// operation's mode, acts on it: rotate, mirror and flip turn the page's image file; split and
    /// delete report the selection; move takes a page, then its target. In the zone OCR mode a
    /// dragged zone is reported in image pixels.
    /// </summary>
    public class ImageViewerUserCtrl : UserControl
    {
        /// <summary>
        /// Each becomes a popup item tagged with its command. A click only raises
        /// MenuItemClickEvent, so the host decides whether to pass it back to ExecuteOp.
        /// </summary>
        private static readonly MenuOPTypeEnum[] PopMenuCommands =
        {
            MenuOPTypeEnum.eMenuOPSplit, MenuOPTypeEnum.eMenuOPRotateClockWise, MenuOPTypeEnum.eMenuOPMirror,
            MenuOPTypeEnum.eMenuOPFlip, MenuOPTypeEnum.eMenuOPDeletePage, MenuOPTypeEnum.eMenuOPDeletePageRange,
            MenuOPTypeEnum.eMenuOPDeletePageDirect, MenuOPTypeEnum.eMenuOPMovePage, MenuOPTypeEnum.eMenuOPClearOperate,
            MenuOPTypeEnum.单页显示, MenuOPTypeEnum.双页显示, MenuOPTypeEnum.四页显示, MenuOPTypeEnum.八页显示,
            MenuOPTypeEnum.放大, MenuOPTypeEnum.缩小, MenuOPTypeEnum.最佳大小, MenuOPTypeEnum.适应高度, MenuOPTypeEnum.适应宽度,
        };

        /// <summary>
        /// These are the operations ExecuteOp accepts as a mode. eMenuOPDeletePageRange and
        /// eMenuOPDeletePageDirect are in the menu but not here, so ExecuteOp ignores them.
        /// </summary>
        private static readonly MenuOPTypeEnum[] SelectionModes =
        {
            MenuOPTypeEnum.eMenuOPSplit, MenuOPTypeEnum.eMenuOPRotateClockWise, MenuOPTypeEnum.eMenuOPMirror,
            MenuOPTypeEnum.eMenuOPFlip, MenuOPTypeEnum.eMenuOPDeletePage, MenuOPTypeEnum.eMenuOPMovePage, MenuOPTypeEnum.eMenuOPOcrPage,
        };

        public event ZoonChanged ZoonChangedEvent;
        public event UserMenuOPEventHanlder MenuItemClickEvent;
        public event PageSelectedEndChanged PageSelectedEndChangedEvent;
        public event VoidEventHandler ExecuteMovePageEvent;
        public event PopupMenuOCR PopMenuOCRChangedEvent;

        private readonly ContextMenuStrip popMenu = new ContextMenuStrip();
        /// <summary>
        /// Keyed by image path, it holds in-memory copies so the files themselves can be rewritten.
        /// </summary>
        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();
        /// <summary>
        /// Holds 1-based page numbers in click order. For a move, the first is the page taken and
        /// the second its target.
        /// </summary>
        private readonly List<int> selectPageNos = new List<int>();
        private XmlTypeDocument document;
        private MenuOPTypeEnum operation = MenuOPTypeEnum.eMenuOPClearOperate;
        private MenuOPTypeEnum fit = MenuOPTypeEnum.最佳大小;
        /// <summary>
        /// Stays at 1 or more, because zooming out never goes below 1.
        /// </summary>
        private float zoom = 1;
        private Point dragStart;
        private Rectangle dragRect;
        private bool dragging;
        /// <summary>
        /// Holds the last zone reported by EndZone, which the popup menu's OCR items read again.
        /// zonePageNo is 0 until a zone is drawn.
        /// </summary>
        private int zonePageNo;
        private Rectangle zone;

        /// <summary>
        /// Right-clicks show the popup menu only when this is set false.
        /// </summary>
        public bool HidePopMenu { get; set; } = true;
        public int PageNo { get; set; }
        /// <summary>Pages shown at once: 1, 2, 4 or 8.</summary>
        public int ViewMode { get; private set; } = 1;

        public ImageViewerUserCtrl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = Color.DarkGray;
            ShowCaption();
        }

        public void ShowCaption()
        {
            popMenu.Items.Clear();
            foreach (MenuOPTypeEnum command in PopMenuCommands)
            {
                popMenu.Items.Add(Caption.Of(command), null, (sender, e) => MenuItemClickEvent?.Invoke(command)).Tag = command;
            }
        }

        public void DisplayImageDoc(XmlTypeDocument doc)
        {
            document = doc;
            images.Clear();
            selectPageNos.Clear();
            // PageNo 0 means nothing is shown: PageRectangles then returns no pages, so painting
            // and hit testing do nothing.
            PageNo = doc == null || doc.PageCount == 0 ? 0 : 1;
            RefreshView();
        }

        public void DisplayImagePage(XmlTypeDocument doc, int pageNo)
        {
            document = doc;
            // Unlike DisplayImageDoc, this keeps the image cache and the selection.
            PageNo = pageNo;
            RefreshView();
        }

        public void CloseImage()
        {
            DisplayImageDoc(null);
        }

        public void ResetCursorColorEx()
        {
            Cursor = Cursors.Default;
        }

        /// <summary>The selected pages, 1-based, in the order they were chosen.</summary>
        public List<int> GetSelectPageNos()
        {
            // Returns a copy, so callers cannot change the selection.
            return new List<int>(selectPageNos);
        }

        /// <summary>Switches the view mode or zoom, or enters or leaves an operation's mode; other commands are not the viewer's.</summary>
        public void ExecuteOp(MenuOPTypeEnum op)
        {
            switch (op)
            {
                case MenuOPTypeEnum.单页显示: ViewMode = 1; break;
                case MenuOPTypeEnum.双页显示: ViewMode = 2; break;
                case MenuOPTypeEnum.四页显示: ViewMode = 4; break;
                case MenuOPTypeEnum.八页显示: ViewMode = 8; break;
                // Each zoom in multiplies by 1.25, giving 1, 1.25, 1.5625. Zoom out divides but
                // stops at 1, so 1.25 goes back to 1.
                case MenuOPTypeEnum.放大: zoom *= 1.25f; break;
                case MenuOPTypeEnum.缩小: zoom = Math.Max(1, zoom / 1.25f); break;
                case MenuOPTypeEnum.最佳大小:
                case MenuOPTypeEnum.复原:
                case MenuOPTypeEnum.适应高度:
                case MenuOPTypeEnum.适应宽度:
                    // 复原 goes back to 最佳大小, and any fit choice also drops the zoom to 1.
                    fit = op == MenuOPTypeEnum.复原 ? MenuOPTypeEnum.最佳大小 : op;
                    zoom = 1;
                    break;
                // Leaving a mode also abandons a drag in progress and restores the cursor.
                case MenuOPTypeEnum.eMenuOPClearOperate:
                    operation = op;
                    selectPageNos.Clear();
                    dragging = false;
                    ResetCursorColorEx();
                    break;
                default:
                    // Commands that are neither layout nor mode return here without a refresh.
                    if (!SelectionModes.Contains(op))
                    {
                        return;
                    }
                    // Switching modes drops the selection, so pages chosen for one operation are
                    // not used by the next.
                    operation = op;
                    selectPageNos.Clear();
                    break;
            }
            RefreshView();
        }

        private Image Page(int pageNo)
        {
            string path = document.Pages[pageNo - 1].ImagePath;
            // Image.FromFile keeps the file open while the image lives. Copying it into a Bitmap
            // and disposing the loaded image releases the file, which Transform needs in order to
            // overwrite it.
            if (!images.ContainsKey(path))
            {
                using (Image file = Image.FromFile(path))
                {
                    images[path] = new Bitmap(file);
                }
            }
            return images[path];
        }

        /// <summary>Where each page shown now is drawn, by page number.</summary>
        private Dictionary<int, Rectangle> PageRectangles()
        {
            Dictionary<int, Rectangle> rectangles = new Dictionary<int, Rectangle>();
            if (document == null || PageNo < 1)
            {
                return rectangles;
            }
            // Grid shapes as columns x rows: ViewMode 1 is 1x1, 2 is 2x1, 4 is 2x2 and 8 is 4x2.
            int columns = ViewMode >= 4 ? ViewMode / 2 : ViewMode;
            int rows = ViewMode >= 4 ? 2 : 1;
            // Zoom enlarges the cells beyond the client area, and RefreshView sets the scroll size
            // to match.
            Size cell = new Size((int)(ClientSize.Width * zoom) / columns, (int)(ClientSize.Height * zoom) / rows);
            // Each pair's Key is used as the slot in the grid and its Value as the page number.
            foreach (KeyValuePair<int, int> shown in CommonCls.CalPageNosByViewMode(document.PageCount, PageNo, ViewMode))
            {
                Size image = Page(shown.Value).Size;
                // 适应高度 fits the cell's height, 适应宽度 its width, and anything else the whole cell.
                // Example: client 800x600 with ViewMode 4 gives 400x300 cells, and a 1000x1500
                // image scales by min(0.4, 0.2) = 0.2.
                float scale = fit == MenuOPTypeEnum.适应高度 ? (float)cell.Height / image.Height
                    : fit == MenuOPTypeEnum.适应宽度 ? (float)cell.Width / image.Width
                    : Math.Min((float)cell.Width / image.Width, (float)cell.Height / image.Height);
                // Each side is at least 1 pixel, so EndZone never divides by a zero drawn size.
                Size drawn = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                // Pages are centred in their cell, but the vertical offset is clamped at 0 so a
                // page taller than its cell starts at its top. AutoScrollPosition is negative when
                // scrolled, which shifts everything up and left. Continuing the example, a 200x300
                // page in slot 3 lands at (500, 300).
                rectangles[shown.Value] = new Rectangle(
                    AutoScrollPosition.X + shown.Key % columns * cell.Width + (cell.Width - drawn.Width) / 2,
                    AutoScrollPosition.Y + shown.Key / columns * cell.Height + Math.Max(0, cell.Height - drawn.Height) / 2,
                    drawn.Width,
                    drawn.Height);
            }
            return rectangles;
        }

        private void RefreshView()
        {
            // Scrollbars appear only when zoomed in; at zoom 1 the pages are fitted to the client
            // area.
            AutoScrollMinSize = zoom > 1 ? new Size((int)(ClientSize.Width * zoom), (int)(ClientSize.Height * zoom)) : Size.Empty;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The layout depends on ClientSize, so a resize has to repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<int, Rectangle> page in PageRectangles())
            {
                e.Graphics.DrawImage(Page(page.Key), page.Value);
                if (selectPageNos.Contains(page.Key))
                {
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 3), page.Value);
                }
            }
            if (dragging)
            {
                e.Graphics.DrawRectangle(Pens.Blue, dragRect);
            }
        }

        private int PageAt(Point point)
        {
            // Page numbers start at 1, so the default 0 means the point is on no page.
            return PageRectangles().Where(page => page.Value.Contains(point)).Select(page => page.Key).FirstOrDefault();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Drags start only in the zone OCR mode and on a page. In that mode even a plain left
            // click on a page ends in EndZone rather than ClickPage.
            if (e.Button == MouseButtons.Left && operation == MenuOPTypeEnum.eMenuOPOcrPage && PageAt(e.Location) > 0)
            {
                dragging = true;
                dragStart = e.Location;
                dragRect = new Rectangle(e.Location, Size.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                // Normalised so the rectangle is valid whichever way the mouse moves from the
                // start point.
                dragRect = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A right release never ends a drag or selects a page.
            if (e.Button == MouseButtons.Right)
            {
                if (!HidePopMenu)
                {
                    ShowPopMenu(e.Location);
                }
                return;
            }
            if (dragging)
            {
                // Takes in the release point in case no move event followed the last movement.
                OnMouseMove(e);
                dragging = false;
                EndZone();
                return;
            }
            int pageNo = PageAt(e.Location);
            if (e.Button == MouseButtons.Left && pageNo > 0)
            {
                ClickPage(pageNo);
            }
        }

        /// <summary>Reports the dragged zone in the pixels of the page image it starts on.</summary>
        private void EndZone()
        {
            // The zone belongs to the page where the drag began, even if it ends over another.
            zonePageNo = PageAt(dragStart);
            Rectangle page = PageRectangles()[zonePageNo];
            Size image = Page(zonePageNo).Size;
            float scaleX = (float)image.Width / page.Width;
            float scaleY = (float)image.Height / page.Height;
            // The drag is shifted to the page's corner, scaled to image pixels and clipped to the
            // image. Example: a page drawn at (500, 300) as 200x300 for a 1000x1500 image scales
            // by 5, so a drag of (520, 350, 40, 20) becomes (100, 250, 200, 100).
            zone = Rectangle.Intersect(
                new Rectangle((int)((dragRect.X - page.X) * scaleX), (int)((dragRect.Y - page.Y) * scaleY), (int)(dragRect.Width * scaleX), (int)(dragRect.Height * scaleY)),
                new Rectangle(Point.Empty, image));
            Invalidate();
            // The page number passed is 1-based.
            ZoonChangedEvent?.Invoke(zonePageNo, zone.Left, zone.Top, zone.Width, zone.Height);
        }

        private void ClickPage(int pageNo)
        {
            // The clicked page becomes the current page in every mode.
            PageNo = pageNo;
            switch (operation)
            {
                case MenuOPTypeEnum.eMenuOPRotateClockWise:
                    // Turning a page leaves the selection as it is.
                    Transform(pageNo, RotateFlipType.Rotate90FlipNone);
                    break;
                case MenuOPTypeEnum.eMenuOPMirror:
                    Transform(pageNo, RotateFlipType.RotateNoneFlipX);
                    break;
                case MenuOPTypeEnum.eMenuOPFlip:
                    Transform(pageNo, RotateFlipType.RotateNoneFlipY);
                    break;
                case MenuOPTypeEnum.eMenuOPMovePage:
                    // The handler runs before the clear, so it can read both pages through
                    // GetSelectPageNos. Clicking the same page twice gives that page twice.
                    selectPageNos.Add(pageNo);
                    if (selectPageNos.Count == 2)
                    {
                        ExecuteMovePageEvent?.Invoke();
                        selectPageNos.Clear();
                    }
                    break;
                case MenuOPTypeEnum.eMenuOPSplit:
                    // Split keeps only the latest page.
                    selectPageNos.Clear();
                    selectPageNos.Add(pageNo);
                    PageSelectedEndChangedEvent?.Invoke();
                    break;
                case MenuOPTypeEnum.eMenuOPDeletePage:
                    // A second click on a page unmarks it, so each click toggles that page.
                    if (!selectPageNos.Remove(pageNo))
                    {
                        selectPageNos.Add(pageNo);
                    }
                    PageSelectedEndChangedEvent?.Invoke();
                    break;
                default:
                    // With no operation chosen, a click just selects that one page and raises no
                    // event.
                    selectPageNos.Clear();
                    selectPageNos.Add(pageNo);
                    break;
            }
            // This repaint is also what shows a page Transform has just turned.
            Invalidate();
        }

        /// <summary>Turns the page's image file and shows it again.</summary>
        private void Transform(int pageNo, RotateFlipType type)
        {
            string path = document.Pages[pageNo - 1].ImagePath;
            Bitmap turned;
            ImageFormat format;
            // The file is read, turned and copied, and the loaded image is disposed before Save,
            // because the open file cannot be overwritten while it is held.
            using (Image file = Image.FromFile(path))
            {
                file.RotateFlip(type);
                // Read before copying, so the file is written back in the format it was loaded in.
                format = file.RawFormat;
                turned = new Bitmap(file);
            }
            turned.Save(path, format);
            // The turned bitmap replaces the cache entry, so the next paint uses it without
            // reading the file again.
            images[path] = turned;
        }

        /// <summary>The page operations, and "OCR into field" for each field of the document, on the last zone drawn.</summary>
        private void ShowPopMenu(Point location)
        {
            // Field items are tagged with the field name string and command items with the enum,
            // so only the previous field items are removed.
            foreach (ToolStripItem item in popMenu.Items.Cast<ToolStripItem>().Where(item => item.Tag is string).ToList())
            {
                popMenu.Items.Remove(item);
            }
            foreach (XmlTypeField field in document == null ? new XmlTypeFieldCollection() : document.Fields)
            {
                // zonePageNo and zone are read when the item is clicked, so it uses the last zone
                // drawn. English is always the language passed.
                ToolStripItem item = popMenu.Items.Add(Caption.Of("OCRIntoField") + " " + field.FieldName, null,
                    (sender, e) => PopMenuOCRChangedEvent?.Invoke(zonePageNo, (int)enOCRLanguage.English, zone.Left, zone.Top, zone.Width, zone.Height, field.FieldName));
                item.Tag = field.FieldName;
            }
            popMenu.Show(this, location);
        }
    }
}
