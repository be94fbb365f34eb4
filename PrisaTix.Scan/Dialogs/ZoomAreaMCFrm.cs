/*
 * Lets the user set each field's zone by drawing on copies of a document's pages. InitDocument
 * points the document's pages at the copies, lists the fields and puts the viewer in its zone OCR
 * mode. Each zone the viewer then reports is handed to the field selected in the list, and that
 * row's text is rebuilt from the field. The previous and next buttons page through the viewer and
 * stop at the first and last page.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PrisaTix.ImageViewerCtrl;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.DocTypeMC
{
    /// <summary>
    /// Shows copies of a document's pages; a zone drawn on a page becomes the zone (FieldSetting)
    /// of the field chosen in the list. Yes keeps the zones, No discards them.
    /// </summary>
    public class ZoomAreaMCFrm : Form
    {
        private readonly ImageViewerUserCtrl viewer = new ImageViewerUserCtrl { Dock = DockStyle.Fill };
        private readonly ListBox fields = new ListBox { Dock = DockStyle.Left, Width = 220 };
        private XmlTypeDocument document;

        public ZoomAreaMCFrm()
        {
            Text = Caption.Of("eMenuOPIndexZoom");
            ClientSize = new System.Drawing.Size(900, 600);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            Button previous = new Button { Text = Caption.Of("eMenuOPPreviousPage"), AutoSize = true };
            Button next = new Button { Text = Caption.Of("eMenuOPNextPage"), AutoSize = true };
            // ShowPage ignores numbers outside 1..PageCount, so these buttons do nothing at either
            // end.
            previous.Click += (sender, e) => ShowPage(viewer.PageNo - 1);
            next.Click += (sender, e) => ShowPage(viewer.PageNo + 1);
            buttons.Controls.AddRange(new Control[] { previous, next, Caption.Button("Yes", DialogResult.Yes), Caption.Button("No", DialogResult.No) });
            viewer.ZoonChangedEvent += (pageNo, left, top, width, height) =>
            {
                // With no row selected, as with an empty field list, a drawn zone is dropped.
                if (fields.SelectedIndex >= 0)
                {
                    // Rows were added in the order ForEach gives the fields, so the row index is
                    // used as the field's index.
                    XmlTypeField field = document.Fields.ItemByIndex(fields.SelectedIndex);
                    // The viewer reports 1-based page numbers while PageIndex is kept 0-based, so
                    // page 1 becomes index 0.
                    field.FieldSetting.Clone(new FieldSetting { PageIndex = pageNo - 1, Left = left, Top = top, Width = width, Height = height });
                    fields.Items[fields.SelectedIndex] = Describe(field);
                }
            };
            // Docking works from the last control added, so the buttons take the bottom and the
            // list the left before the viewer, added first, fills what is left.
            Controls.Add(viewer);
            Controls.Add(fields);
            Controls.Add(buttons);
        }

        private static string Describe(XmlTypeField field)
        {
            FieldSetting zone = field.FieldSetting;
            // Example: a field named Total with PageIndex 0, Left 10, Top 20, Width 300 and Height
            // 40 reads "Total (1: 10,20 300x40)".
            return field.FieldName + " (" + (zone.PageIndex + 1) + ": " + zone.Left + "," + zone.Top + " " + zone.Width + "x" + zone.Height + ")";
        }

        private void ShowPage(int pageNo)
        {
            if (pageNo >= 1 && pageNo <= document.PageCount)
            {
                viewer.DisplayImagePage(document, pageNo);
            }
        }

        /// <summary>Shows doc on the page images pageImagePaths (copies of its pages), from the 0-based pageIndex.</summary>
        public void InitDocument(XmlTypeDocument doc, string infoPath, List<string> pageImagePaths, int pageIndex)
        {
            document = doc;
            // pageImagePaths needs at least PageCount entries. The document's own pages are
            // changed to point at the copies, so the viewer and any later page turn work on them.
            for (int i = 0; i < doc.PageCount; i++)
            {
                doc.Pages[i].ImagePath = pageImagePaths[i];
            }
            fields.Items.Clear();
            doc.Fields.ForEach(field => fields.Items.Add(Describe(field)));
            if (fields.Items.Count > 0)
            {
                fields.SelectedIndex = 0;
            }
            // DisplayImageDoc resets the viewer to page 1, and the zone OCR mode makes drags
            // report zones. The jump to the wanted page comes last so it is not undone. pageIndex
            // is 0-based while ShowPage takes page numbers.
            viewer.DisplayImageDoc(doc);
            viewer.ExecuteOp(MenuOPTypeEnum.eMenuOPOcrPage);
            ShowPage(pageIndex + 1);
        }
    }
}
