/*
 * Shows the DocumentManager's documents in a checkbox list view, where row i stands for document
 * number i+1. Init sets the column captions and fills the rows. ShowDocument refreshes the rows
 * and selects the document shown, and a user's selection calls ChangDocNo. Check marks stay in the
 * view until CollectData copies them into IsAudit.
 */
using System.Windows.Forms;
using PrisaTix.Documentlib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.ScanUISICtrlLib
{
    /// <summary>One row per document, checked when it is audited; a click goes to that document.</summary>
    public class CommonDocListCtrl : UserControl
    {
        private readonly ListView list = new ListView
        {
            Dock = DockStyle.Fill,
            View = View.Details,
            CheckBoxes = true,
            FullRowSelect = true,
            MultiSelect = false,
            HideSelection = false,
        };
        private DocumentManager documentManager;
        /// <summary>
        /// True while the control itself sets rows or the selection; the selection handler then
        /// does nothing, so only a user's click moves to a document.
        /// </summary>
        private bool showing;

        public CommonDocListCtrl()
        {
            list.Columns.Add("No", 40);
            list.Columns.Add("Document", 220);
            list.Columns.Add("Pages", 60);
            list.ItemSelectionChanged += (sender, e) =>
            {
                if (!showing && e.IsSelected)
                {
                    // ItemIndex is 0-based and document numbers are 1-based: the third row selects
                    // document 3.
                    documentManager.ChangDocNo(e.ItemIndex + 1);
                }
            };
            Controls.Add(list);
        }

        public void Init(DocumentManager documentManager)
        {
            this.documentManager = documentManager;
            list.Columns[1].Text = Caption.Of("DocListName");
            list.Columns[2].Text = Caption.Of("DocListPages");
            InitEx(documentManager);
        }

        /// <summary>Makes the rows follow the documents: one row each, with its name, page count and audit mark.</summary>
        public void InitEx(DocumentManager documentManager)
        {
            showing = true;
            // Rows are reused by position: surplus rows go from the end and missing ones are added
            // below, so rows that stay only get new text and check marks.
            while (list.Items.Count > documentManager.TotalDocCount)
            {
                list.Items.RemoveAt(list.Items.Count - 1);
            }
            for (int i = 0; i < documentManager.TotalDocCount; i++)
            {
                XmlTypeDocument doc = documentManager.DocumentLst[i];
                if (i == list.Items.Count)
                {
                    list.Items.Add(new ListViewItem(new[] { (i + 1).ToString(), "", "" }));
                }
                list.Items[i].SubItems[1].Text = doc.DocName;
                list.Items[i].SubItems[2].Text = doc.PageCount.ToString();
                // This overwrites any check the user made since the last CollectData.
                list.Items[i].Checked = doc.IsAudit;
            }
            showing = false;
        }

        public void ShowDocument(XmlTypeDocument doc, int totalCount, int docNo)
        {
            InitEx(documentManager);
            // A docNo out of range, such as 0 when there is no document, leaves the selection as
            // it is.
            if (docNo >= 1 && docNo <= list.Items.Count)
            {
                showing = true;
                list.Items[docNo - 1].Selected = true;
                showing = false;
            }
        }

        /// <summary>Stores the rows' marks as the documents' audit marks.</summary>
        public void CollectData()
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Rows and documents are matched by index, which relies on the last InitEx having
                // made one row per document.
                documentManager.DocumentLst[i].IsAudit = list.Items[i].Checked;
            }
        }
    }
}
