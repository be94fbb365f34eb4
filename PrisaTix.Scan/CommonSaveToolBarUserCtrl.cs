/*
 * Builds one toolbar button for each entry of Commands, in that order, and raises
 * MenuItemClickEvent with a button's command when it is clicked. Init replaces the buttons'
 * enum-name texts with captions from the language file. It also keeps the configuration that
 * SetSavePath writes to.
 */
using System.Windows.Forms;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemFunctionLib;

namespace PrisaTix.ToolBarCtrl
{
    /// <summary>
    /// The save screen's toolbar: a button for each document, navigation, save, audit, settings,
    /// language, about and exit command.
    /// </summary>
    public class CommonSaveToolBarUserCtrl : UserControl
    {
        /// <summary>
        /// Adding or moving an entry here is enough to add or move a button; no other list in this
        /// control has to match it.
        /// </summary>
        private static readonly MenuOPTypeEnum[] Commands =
        {
            MenuOPTypeEnum.eMenuOPNewDocument, MenuOPTypeEnum.eMenuOPDeleteDocument, MenuOPTypeEnum.eMenuOPClearDocument,
            MenuOPTypeEnum.eMenuOPMarge, MenuOPTypeEnum.eMenuOPFirstDocumnet, MenuOPTypeEnum.eMenuOPFormerDocument,
            MenuOPTypeEnum.eMenuOPSubsequentDocument, MenuOPTypeEnum.eMenuOPLastDocument, MenuOPTypeEnum.eMenuOPCurrentDocument,
            MenuOPTypeEnum.eMenuOPFirstPage, MenuOPTypeEnum.eMenuOPPreviousPage, MenuOPTypeEnum.eMenuOPNextPage,
            MenuOPTypeEnum.eMenuOPLastPage, MenuOPTypeEnum.eMenuOPCurrentPage, MenuOPTypeEnum.eMenuOPSave,
            MenuOPTypeEnum.eMenuOPSaveBatch, MenuOPTypeEnum.eMenuOPAuditDocument, MenuOPTypeEnum.eMenuOPBatchAuditDocument,
            MenuOPTypeEnum.eMenuOPEditDocumentBatch, MenuOPTypeEnum.eMenuOPSaveBatchCommonAMS,
            MenuOPTypeEnum.eMenuOPMargeDocCollectDataExAndBatchSaveCommonAMS, MenuOPTypeEnum.eMenuOPScanInitSetting,
            MenuOPTypeEnum.eMenuOPAdvancedScanSetting, MenuOPTypeEnum.eMenuOPSystemSetting, MenuOPTypeEnum.eMenuOPMulLang,
            MenuOPTypeEnum.eMenuOPAbout, MenuOPTypeEnum.eMenuOPExit,
        };

        public event UserMenuOPEventHanlder MenuItemClickEvent;

        private readonly ToolStrip toolStrip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        private IndustryConfigDAL industryConfigDAL;

        public CommonSaveToolBarUserCtrl()
        {
            foreach (MenuOPTypeEnum command in Commands)
            {
                // Until Init runs, the text is the enum name; Tag keeps the command so Init can
                // look up its caption.
                ToolStripButton button = new ToolStripButton(command.ToString()) { Tag = command };
                // foreach gives each iteration its own command variable, so each button raises its
                // own command; with no subscriber the click does nothing.
                button.Click += (sender, e) => MenuItemClickEvent?.Invoke(command);
                toolStrip.Items.Add(button);
            }
            Controls.Add(toolStrip);
        }

        public void Init(IndustryConfigDAL industryConfigDAL)
        {
            this.industryConfigDAL = industryConfigDAL;
            foreach (ToolStripItem item in toolStrip.Items)
            {
                // Caption.Of falls back to the command's name when the language file has no
                // caption for it.
                item.Text = Caption.Of((MenuOPTypeEnum)item.Tag);
            }
        }

        /// <summary>Stores the path the saves use; before Init there is no configuration to store it in.</summary>
        public void SetSavePath(string path)
        {
            if (industryConfigDAL != null)
            {
                // Each call writes through at once; nothing is kept in this control.
                industryConfigDAL.WriteCurrentSavePath(path);
            }
        }
    }
}
