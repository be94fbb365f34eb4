/*
 * Builds the index panel's field editors from a document and routes OCR zones into them.
 * ShowDocument rebuilds one label and text box per field. Each box writes its text back into its
 * field as it changes and makes its field the draw target when focused. While NeedDrawOcr is set,
 * ZoonChangedEvent and PopMenuOCRChangedEvent raise StartDrawOcrEvent, and GetOcrResult later puts
 * the text into the draw target's box, which also updates the field. The showing flag keeps
 * programmatic changes to the type list from raising DocTypChangedEvent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PrisaTix.DocTypeMC;
using PrisaTix.Documentlib;
using PrisaTix.FNPScan.OCREngine;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.IndexShowCtrl
{
    /// <summary>
    /// The index panel: the document type, one editor per field of the document shown (edits go
    /// into the document), and the zone OCR, index zoom and batch modify buttons. While OCR drawing
    /// is on, a zone drawn on the page is read into the field being drawn: the one last focused.
    /// </summary>
    public class IndexShowUserCtrl : UserControl
    {
        public event UserMenuOPEventHanlder MenuItemClickEvent;
        public event DocTypChanged DocTypChangedEvent;
        public event RefreshDocument RefreshDocumentEvent;
        public event VoidEventHandler StartRefreshFieldValueEvent;
        public event VoidEventHandler RefreshFieldValueEvent;
        public event StartDrawOcr StartDrawOcrEvent;

        private readonly ComboBox docTypeCombo = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TableLayoutPanel fieldPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
        private readonly Dictionary<string, TextBox> fieldBoxes = new Dictionary<string, TextBox>();
        private string drawFieldName;
        private bool showing;

        public bool NeedDrawOcr { get; set; }

        public IndexShowUserCtrl()
        {
            foreach (MenuOPTypeEnum command in new[] { MenuOPTypeEnum.eMenuOPOcrPage, MenuOPTypeEnum.eMenuOPIndexZoom, MenuOPTypeEnum.eMenuOPBatchModifyFieldValue })
            {
                // Captions start as the enum name until ShowCaption runs, and Tag keeps the
                // command for that lookup.
                Button button = new Button { Text = command.ToString(), Tag = command, AutoSize = true };
                button.Click += (sender, e) => MenuItemClickEvent?.Invoke(command);
                buttonPanel.Controls.Add(button);
            }
            docTypeCombo.SelectedIndexChanged += (sender, e) =>
            {
                // Init and ShowDocType set showing, so only a user's choice raises the event.
                if (!showing)
                {
                    DocTypChangedEvent?.Invoke((DocType)docTypeCombo.SelectedItem);
                }
            };
            // The filling panel is added first, so the top list and bottom buttons added later
            // dock before it.
            Controls.Add(fieldPanel);
            Controls.Add(docTypeCombo);
            Controls.Add(buttonPanel);
        }

        public void Init(DocumentManager documentManager)
        {
            showing = true;
            docTypeCombo.Items.Clear();
            docTypeCombo.Items.AddRange(documentManager.DocTypeRequest.DocTypes.ToArray());
            showing = false;
        }

        public void ShowCaption()
        {
            // Every control in the panel is one of the constructor's buttons, so the cast holds.
            foreach (Button button in buttonPanel.Controls)
            {
                button.Text = Caption.Of((MenuOPTypeEnum)button.Tag);
            }
        }

        public void ShowDocType(DocType docType)
        {
            showing = true;
            docTypeCombo.SelectedItem = docType;
            showing = false;
        }

        public void ShowDocument(XmlTypeDocument doc, int totalCount, int docNo)
        {
            StartRefreshFieldValueEvent?.Invoke();
            fieldPanel.Controls.Clear();
            fieldBoxes.Clear();
            foreach (XmlTypeField field in doc == null ? new XmlTypeFieldCollection() : doc.Fields)
            {
                // Text is set before TextChanged is attached, so filling the box does not write
                // back to the field.
                TextBox box = new TextBox { Text = field.FieldValue, Dock = DockStyle.Fill };
                box.TextChanged += (sender, e) => field.FieldValue = box.Text;
                box.Enter += (sender, e) => drawFieldName = field.FieldName;
                fieldPanel.Controls.Add(new Label { Text = field.FieldName, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0) });
                fieldPanel.Controls.Add(box);
                // Each field gets one row, with the label and then the box in the two columns.
                // With duplicate names, the later box replaces the earlier one in fieldBoxes.
                fieldBoxes[field.FieldName] = box;
            }
            // The draw target survives a document change when the new document has a field of that
            // name. Otherwise it falls to the first field, or to null when there are no fields.
            if (drawFieldName == null || !fieldBoxes.ContainsKey(drawFieldName))
            {
                drawFieldName = fieldBoxes.Keys.FirstOrDefault();
            }
            RefreshFieldValueEvent?.Invoke();
        }

        public void RefreshDocument()
        {
            RefreshDocumentEvent?.Invoke();
        }

        /// <summary>A zone drawn on the page, in image pixels: while drawing OCR, it is read into the field being drawn.</summary>
        public void ZoonChangedEvent(int pageNo, int left, int top, int width, int height)
        {
            // Without a draw target (no fields) the zone is dropped. English is the only language
            // sent from here.
            if (NeedDrawOcr && drawFieldName != null)
            {
                StartDrawOcrEvent?.Invoke(pageNo, (int)enOCRLanguage.English, left, top, width, height);
            }
        }

        /// <summary>The viewer's "OCR into field" choice: while drawing OCR, the zone is read into that field.</summary>
        public void PopMenuOCRChangedEvent(int pageNo, int ocrLan, int left, int top, int width, int height, string fielName)
        {
            // Only names of fields in the current document are accepted. The target is set before
            // raising, so GetOcrResult writes into that field.
            if (NeedDrawOcr && fieldBoxes.ContainsKey(fielName))
            {
                drawFieldName = fielName;
                StartDrawOcrEvent?.Invoke(pageNo, ocrLan, left, top, width, height);
            }
        }

        public void GetOcrResult(string ocrResult)
        {
            if (drawFieldName != null)
            {
                // Setting Text fires TextChanged, which stores the result in the field itself.
                fieldBoxes[drawFieldName].Text = ocrResult;
            }
        }
    }
}
