/*
 * Hosts the save screen: a left tab area with a save path, document list, save toolbar and
 * index-field panel, and a right-hand page image viewer. Init attaches a shared DocumentManager,
 * which owns the documents and raises change events; this control passes those events on to the
 * index panel, viewer and list. Menu commands from the toolbar, index panel, viewer, manager,
 * audit button and hot keys all go to userMenu_MenuItemClickEvent. That method runs immediate
 * actions directly. For page operations it stores the pending command in WaitPageSelMenuType and
 * waits for the viewer to report a page selection. ResetFunctionEx returns to the idle state:
 * default cursor, no pending command, OCR drawing off, scan mode zero and temporary insert images
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using PrisaTix.SystemFunctionLib;
using PrisaTix.Documentlib;
using PrisaTix.ToolBarCtrl;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.ScanUISICtrlLib;
using PrisaTix.GDTWControlProfileLib;
using PrisaTix.IndexShowCtrl;
using PrisaTix.ImageViewerCtrl;
using PrisaTix.DocTypeMC;
using System.Diagnostics;
using PrisaTix.CommonSaveDocumentUserCtrlLib.Functions;
using PrisaTix.XmlDocTypeExternal;
using PrisaTix.SystemAdminUserCtrl;


namespace PrisaTix.CommonSaveDocumentUserCtrlLib
{
    /// <summary>
    /// Construction only builds the layout. Init must run before any menu command or key is
    /// handled, because the handlers read documentManager and industryConfigDAL, which Init
    /// assigns.
    /// </summary>
    public class SaveMainfrmCtrl : UserControl
    {
        /// <summary>
        /// Configuration reader and writer taken from the DocumentManager in Init.
        /// RefreshConfigFile builds one from the system ini path only while this field is still
        /// null.
        /// </summary>
        private IndustryConfigDAL industryConfigDAL;
        private DocumentManager documentManager;
        private DocTypeRequest docTypeRequest;

        /// <summary>
        /// Counter that is set back to zero when a scan transfer ends and again by ResetFunctionEx.
        /// </summary>
        int insertReScanCount = 0;
        /// <summary>
        /// Image file paths that BatchInsertPage receives for insert scanning. ResetFunctionEx
        /// deletes every listed file from disk and then empties the list, so the list must hold
        /// only files this control may remove. A null list is skipped by the reset.
        /// </summary>
        List<string> InsertScanImages = null;

        /// <summary>
        /// 扫描模式
        /// </summary>
        private int SystemScanMode = 0;

        /// <summary>
        /// 进度提示UI
        /// </summary>
        private PrisaTix.ScanUISICtrlLib.ProgressUI progressUI;

        /// <summary>
        /// 光标备份
        /// </summary>
        private Cursor cursorBackup = System.Windows.Forms.Cursor.Current;

        /// <summary>
        /// 操作类型：
        /// </summary>
        private MenuOPTypeEnum WaitPageSelMenuType = MenuOPTypeEnum.eMenuOPClearOperate;

        /// <summary>
        /// 关闭界面
        /// </summary>
        public event VoidEventHandler CloseSaveUI;

        /// <summary>
        ///管理DOcument List 中的选中按钮
        /// </summary>
        public void ClearSelect()
        {
            // Clears IsAudit on every document in the manager's list. An empty list leaves nothing
            // to change.
            for (int i = 0; i < documentManager.DocumentLst.Count; i++)
            {
                documentManager.DocumentLst[i].IsAudit = false;
            }
        }
        public Color ImageBackgroundColor = Color.DarkGray;
        /// <summary>
        /// Creates the child controls only. The control has no document source until Init is
        /// called.
        /// </summary>
        public SaveMainfrmCtrl()
        {
            InitializeComponent();
        }

        /// <param name="documentManager">Document操作类</param>
        public void Init(DocumentManager documentManager)
        {
            // The manager and its config object are stored first because SystemEventManager
            // subscribes to the manager's events, and every later step reads industryConfigDAL.
            // ReadConfig runs before the child controls are initialised, and the front-scan check
            // below reads settings from the same object.
            this.documentManager = documentManager;
            this.docTypeRequest = documentManager.DocTypeRequest;
            this.industryConfigDAL = documentManager.IndustryConfigDAL;
            // Keeps the viewer's pop-up menu available; its OCR item reaches
            // imageViewer_PopMenuOCRChangedEvent.
            imageViewer.HidePopMenu = false;
            //控件文本
            ShowCaption();
            //系统消息事件操作
            SystemEventManager();
            //读取配置文件
            industryConfigDAL.ReadConfig();
            //初始化索引显示控件
            indexShow.Init(documentManager);
            //Document List操作
            docListCtrl.Init(documentManager);
            //大按钮
            saveToolBarUserCtrl.Init(industryConfigDAL);

            // 面类扫描
            if (industryConfigDAL.ApplicationType == ApplicationType.FRONTSCAN || documentManager.DocTypeRequest.TotalDocType() == 0)
            {
                //配置文件重置
                industryConfigDAL.WriteCurrentTemplate("");
                // This branch runs for front scanning, or when the request defines no document
                // types. Together with the template write above, it clears the selected document
                // type and writes 0 for barcode splitting, page splitting, SplitPage,
                // BlackPageSplit and barcode deletion. The type panel is then collapsed, so no
                // type-driven splitting applies.
                industryConfigDAL.WriteCurrentDocTypeGuid("");
                industryConfigDAL.WriteNeedBarcodeSplit("0");
                industryConfigDAL.WriteNeedPageSplit("0");
                industryConfigDAL.WriteSplitPage("0");
                industryConfigDAL.WriteBlackPageSplit("0");
                industryConfigDAL.WriteNeedDeleteBarcode("0");
                // Append mode is set both on the in-memory object and in the stored config, so the
                // running session and any later ReadConfig agree.
                industryConfigDAL.AppendScan = true;
                industryConfigDAL.WriteAppendScan(true);
                //隐藏类型
                splitContainer.Panel1Collapsed = true;
            }

            //初始化显示
            documentManager.ShowCurrentDocument();
            //是否显示上传URL
            if (!industryConfigDAL.UploadDocumentByURL)
            {
                // The upload tab is removed rather than hidden when URL upload is off. It contains
                // indexShow and the audit panel, so the index panel disappears with it.
                // RemoveByKey matches the page Name given in the layout code, and a key that is
                // already gone removes nothing.
                fnpSaveTag.TabPages.RemoveByKey("uploadServerTag");
            }
            //隐藏邮件tag
            fnpSaveTag.TabPages.RemoveByKey("emailTag");

            //初始化path
            pathTxt.Text = industryConfigDAL.CurrentSavePath;
        }

        /// <summary>
        /// Each call adds subscriptions without removing earlier ones. If Init runs a second time
        /// on the same instance, every manager event reaches these handlers twice.
        /// </summary>
        private void SystemEventManager()
        {
            // 菜单项被点击
            documentManager.MenuItemClickEvent += new UserMenuOPEventHanlder(documentManager_MenuItemClickEvent);
            // 上传文件进度
            documentManager.UploadDocumentProgressEvent += new UploadDocumentProgress(documentManager_UploadDocumentProgressEvent);
            // docType事件相应入口
            documentManager.DocTypeChangedEvent += new DocTypChanged(DocTypeChangedEvent);
            // Document事件响应入口
            documentManager.DocumentChangedEvent += new DocumentChanged(DocumentChangedEvent);

            // Page changes go to DocPageChangedEvent, and a close-image request clears the viewer.
            documentManager.DocPageChangedEvent += new DocPageChanged(DocPageChangedEvent);
            documentManager.CloseImageEvent += new VoidEventHandler(documentManager_CloseImageEvent);

            // OCR画框事件
            indexShow.StartDrawOcrEvent += new StartDrawOcr(documentManager.ZoneOcr);
            //  OCR画框结果通知indexshow事件
            documentManager.EndDrawOcrEvent += new EndDrawOcr(documentManager_EndDrawOcrEvent);

            // When the viewer finishes a move gesture, the manager moves the pages currently
            // selected in the viewer.
            imageViewer.ExecuteMovePageEvent += new VoidEventHandler(imageViewer_ExecuteMovePageEvent);
            // The save toolbar uses the same dispatcher as the index panel and viewer, whose
            // subscriptions are made in the layout code.
            saveToolBarUserCtrl.MenuItemClickEvent += new UserMenuOPEventHanlder(userMenu_MenuItemClickEvent);
            imageViewer.PopMenuOCRChangedEvent += new PopupMenuOCR(imageViewer_PopMenuOCRChangedEvent);//指定图像OCR(图像识别)
        }

        /// <summary>
        /// Lets the manager issue menu commands through the same dispatcher as the UI, so its
        /// commands pass through the same pending-command and cursor handling.
        /// </summary>
        void documentManager_MenuItemClickEvent(MenuOPTypeEnum menuType)
        {
            userMenu_MenuItemClickEvent(menuType);
        }

        void documentManager_UploadDocumentProgressEvent(int value, string docNo)
        {
            //更新进度ui
            UpdateProgressUI(value, docNo);
        }

        /// <summary>
        /// Passes the text recognised in a drawn OCR zone to the index panel. The drawing is
        /// started by indexShow.StartDrawOcrEvent, which is bound to documentManager.ZoneOcr.
        /// </summary>
        void documentManager_EndDrawOcrEvent(string ocrResult)
        {
            indexShow.GetOcrResult(ocrResult);
        }

        /// <summary>
        /// Routes the audit button through the dispatcher, which audits the current document,
        /// rebuilds the list and redisplays the document.
        /// </summary>
        void auditDocBtn_Click(object sender, EventArgs e)
        {
            userMenu_MenuItemClickEvent(MenuOPTypeEnum.eMenuOPAuditDocument);
        }
        private void documentManager_CloseImageEvent()
        {
            imageViewer.CloseImage();
        }
        private void Mainfrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        // Keys pressed while a child has the focus reach the hot keys too, as a window's key preview would.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // When this control itself has focus, the KeyDown event wired in the layout code
            // already calls Mainfrm_KeyDown. Forwarding only while unfocused keeps each key from
            // being handled twice.
            if (!Focused)
            {
                Mainfrm_KeyDown(this, new KeyEventArgs(keyData));
            }
            // The base call always runs, so the focused child still processes the key normally.
            // The return value is whatever the base decides.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // 增加热键快捷键
        private void Mainfrm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyEventArgs.KeyCode drops modifier bits, so Ctrl+F5 or Shift+Escape trigger the
            // same actions as the plain keys. The three keys differ, so at most one branch runs
            // per call.
            if (e.KeyCode == Keys.F5)
            {
                // 刷索引界面相关内容
                indexShow.RefreshDocument();
            }
            // 增加扫描热键快捷键
            if (industryConfigDAL.IsAMSScan && e.KeyCode == Keys.Space)
            {
                // Space starts a scan only when IsAMSScan is set. The scan command has no case of
                // its own in the dispatcher and falls through to the viewer's ExecuteOp.
                userMenu_MenuItemClickEvent(MenuOPTypeEnum.eMenuOPScanDocument);
            }
            // 退出当前操作
            if (e.KeyCode == Keys.Escape)
            {
                // Escape runs a full ResetFunctionEx through the eMenuOPClearOperate case.
                userMenu_MenuItemClickEvent(MenuOPTypeEnum.eMenuOPClearOperate);
            }
        }

        private void indexTag_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relabels the index panel and viewer. The language dialog calls this again after
        /// rereading the config.
        /// </summary>
        private void ShowCaption()
        {
            indexShow.ShowCaption();
            imageViewer.ShowCaption();
        }
        private void indexShow_RefreshFieldValueEvent()
        {
        }

        private void indexShow_StartRefreshFieldValueEvent()
        {
        }

        private void pathSelect_Click(object sender, EventArgs e)
        {
            // Any exception from the path check or folder dialog is caught here and the path text
            // stays as it was.
            try
            {
                // The dialog opens at the typed folder only if it exists. Otherwise it keeps
                // whatever SelectedPath it last had.
                if (Directory.Exists(pathTxt.Text))
                {
                    selectBrowserDialog.SelectedPath = pathTxt.Text;
                }

                DialogResult selectDialog = selectBrowserDialog.ShowDialog();
                if (selectDialog == DialogResult.OK)
                {
                    pathTxt.Text = selectBrowserDialog.SelectedPath;
                    // If the chosen folder equals the current text, assigning it raises no
                    // TextChanged, so this call still delivers the path to the toolbar. If the
                    // folder differs, the toolbar receives it twice.
                    saveToolBarUserCtrl.SetSavePath(pathTxt.Text);
                }
            }
            catch (Exception)
            {
            }
        }



        private void pathTxt_TextChanged(object sender, EventArgs e)
        {
            // Every edit, including each typed character, is pushed to the toolbar, so it can hold
            // a partial path. In the layout code the default text is assigned before this handler
            // is attached, so the first call comes from Init setting the configured path.
            saveToolBarUserCtrl.SetSavePath(pathTxt.Text);
        }

        // 换纸事件
        private void twControl_OnEndTransfers()
        {
            // Runs when a scanner transfer batch ends. The finally block resets the control even
            // after the early return or an exception, so the insert images are deleted and the
            // pending command cleared in every case.
            try
            {
                switch (SystemScanMode)
                {
                    // Mode 1 inserts the scanned images into the current document; any other mode
                    // only resets.
                    case 1:
                        {//插入扫描
                            List<int> selectPageNos = imageViewer.GetSelectPageNos();
                            // With no page selected the method returns without inserting. The
                            // finally block still discards the scanned image files.
                            if (selectPageNos.Count <= 0)
                            {
                                return;
                            }
                            int insertPageNo = selectPageNos[0];
                            // Only the first selected page counts. Example: with pages 3 and 5
                            // selected, insertPageNo is 3 and the images go in at page 3. The last
                            // argument is passed as 0.
                            documentManager.BatchInsertPage(InsertScanImages, insertPageNo, 0);
                            break;
                        }
                    default:
                        break;
                }

                // The early return skips this line, but ResetFunctionEx zeroes the counter as
                // well.
                insertReScanCount = 0;

            }
            finally
            {
                ResetFunctionEx();
            }
        }

        private void RefreshConfigFile()
        {
            // Builds a config object from the system ini path only when none exists. ReadConfig
            // then rereads the settings in either case.
            if (industryConfigDAL == null)
            {
                industryConfigDAL = new IndustryConfigDAL(CommonPath.GetSystemConfigIni());
            }
            industryConfigDAL.ReadConfig();
        }
        private void toolBar_ScanProfileChangedEvent(int type, object value)
        {
        }

        /// <summary>
        /// 是否存在可操作的页面
        /// </summary>
        private bool NeedHasOperation()
        {
            // The checks short-circuit, so PageCount is read only when a current document exists.
            // A false result makes page operations return before any pending command or cursor is
            // set.
            if (documentManager.TotalDocCount == 0 || documentManager.CurrentDocument == null || documentManager.CurrentDocument.PageCount == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 11.09.20 首页菜单操作处理
        /// </summary>
        /// <param name="menuType"></param>        
        private void userMenu_MenuItemClickEvent(MenuOPTypeEnum menuType)
        {
            // Processes queued window messages before the command runs, so the UI can repaint
            // first.
            Application.DoEvents();
            // 页码选择方式
            if (!EventManager.MappingEvent(WaitPageSelMenuType, menuType, industryConfigDAL.ImageEnMode) // OCR范围选择
                && !EventManager.IsPageModeChanged(menuType))  // 显示方式切换
            {
                // 恢复默认光标，原来是单页模式的插入，切换到缩略图模式中，仍处于插入状态中
                ResetCursorColorEx();

            }
            // The check above restores only the cursors, not the pending command. It is skipped
            // when the new command maps onto the pending one or only changes the display mode.
            // Rotate, mirror, flip, delete, move and split only arm a pending command and hand it
            // to the viewer. Split and delete finish when the viewer reports its selection, and
            // move finishes through ExecuteMovePageEvent. Nothing follows this switch, so each
            // return below has the same effect as break.
            switch (menuType)
            {
                case MenuOPTypeEnum.eMenuOPClearOperate:
                    // Full reset: OCR drawing off, default cursor, no pending command, scan mode
                    // 0, temporary images deleted, viewer cleared.
                    ResetFunctionEx();
                    break;
                // 帮助->关于时弹出来的界面
                case MenuOPTypeEnum.eMenuOPAbout:
                    {
                        // Modal window; the dispatcher waits until it closes.
                        PrisaTix.ScanUISICtrlLib.AboutFrm aboutFrm = new PrisaTix.ScanUISICtrlLib.AboutFrm();
                        aboutFrm.ShowDialog();
                    }
                    break;
                //多语言
                case MenuOPTypeEnum.eMenuOPMulLang:
                    {
                        PrisaTix.ScanUISICtrlLib.MulLanForm mL = new ScanUISICtrlLib.MulLanForm();
                        // Only a Yes result rereads the config and relabels the controls, so new
                        // captions come from the reread settings.
                        if (mL.ShowDialog() == DialogResult.Yes)
                        {
                            industryConfigDAL.ReadConfig();
                            ShowCaption();
                        }
                    }
                    break;
                // 扫描参数设置
                case MenuOPTypeEnum.eMenuOPScanInitSetting:
                    {
                        // Modal scan settings window. Nothing is reread here after it closes.
                        ScanInitSettingFrm scanInitSettingFrm = new ScanInitSettingFrm();
                        scanInitSettingFrm.ShowDialog();
                        break;
                    }
                // 高级扫描设置
                case MenuOPTypeEnum.eMenuOPAdvancedScanSetting:
                    {
                        AdvanceScanSettingFrm advanceScanSettingFrm = new AdvanceScanSettingFrm();
                        advanceScanSettingFrm.ShowDialog();
                        break;
                    }
                // LoginByURL chooses between a login dialog and the system administration window.
                // Both are shown modally.
                case MenuOPTypeEnum.eMenuOPSystemSetting:// 系统设置
                    //系统登录
                    if (industryConfigDAL.LoginByURL)
                    {
                        PrisaTix.SystemAdminUserCtrl.SystemLoginFrm frmLogin = new PrisaTix.SystemAdminUserCtrl.SystemLoginFrm();
                        frmLogin.ShowDialog();
                    }
                    else
                    {
                        PrisaTix.SystemAdminUserCtrl.Mainfrm systemAdmin = new PrisaTix.SystemAdminUserCtrl.Mainfrm();
                        systemAdmin.ShowDialog();
                    }
                    break;
                // 创建
                case MenuOPTypeEnum.eMenuOPNewDocument:
                    // 创建文件
                    documentManager.CreateNewDocument();
                    break;
                // 删除整个文件
                case MenuOPTypeEnum.eMenuOPDeleteDocument:
                    {
                        // A false result from DeleteDocument returns. This matches the break,
                        // since nothing follows the switch.
                        if (!documentManager.DeleteDocument())
                        {
                            return;
                        }
                        break;
                    }
                // 清空文件
                case MenuOPTypeEnum.eMenuOPClearDocument:
                    documentManager.ClearDocument();
                    break;
                // 批量修改索引字段值
                case MenuOPTypeEnum.eMenuOPBatchModifyFieldValue:
                    {
                        // The loop opens a fresh dialog after each OK, so several fields can be
                        // changed one after another. Any result other than OK ends the loop. Each
                        // dialog is disposed before the next one is created.
                        bool messageClose = false;
                        do
                        {
                            BatchModifyFieldFrm batch = new BatchModifyFieldFrm();
                            batch.Init();

                            if (batch.ShowDialog() == DialogResult.OK)
                            {
                                // After each update the document list is rebuilt and the current
                                // document redisplayed, so the new field values show at once.
                                documentManager.BatchUpdateFields(batch.BatchUpdateFieldName, batch.BatchUpdateValue);
                                docListCtrl.Init(documentManager);
                                documentManager.ShowCurrentDocument();
                            }
                            else
                            {
                                messageClose = true;
                            }
                            batch.Dispose();
                        } while (!messageClose);
                    }
                    break;
                // 批量审核
                case MenuOPTypeEnum.eMenuOPBatchAuditDocument:
                    // Audits all documents, then rebuilds the list and redisplays the current
                    // document so the audit state is visible.
                    documentManager.BatchAuditDocument();
                    docListCtrl.Init(documentManager);
                    documentManager.ShowCurrentDocument();
                    break;
                // 审核
                case MenuOPTypeEnum.eMenuOPAuditDocument:
                    documentManager.AuditDocument();
                    docListCtrl.Init(documentManager);
                    documentManager.ShowCurrentDocument();
                    break;
                // 批量编辑
                case MenuOPTypeEnum.eMenuOPEditDocumentBatch:
                    documentManager.EditDocumentBatch();
                    break;
                // 分割
                case MenuOPTypeEnum.eMenuOPSplit:
                    // Split needs a current document with pages. It is only armed here and
                    // completed in imageViewer_PageSelectedEndChangedEvent with the viewer's
                    // selection.
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                case MenuOPTypeEnum.eMenuOPMarge://合并
                    // Merge runs at once, without waiting for a page selection.
                    documentManager.MergeDocument();
                    break;
                // 单个保存
                case MenuOPTypeEnum.eMenuOPSave:
                    documentManager.SaveDocument();
                    break;
                // 批量保存
                case MenuOPTypeEnum.eMenuOPSaveBatch:
                    documentManager.BatchSaveDocument();//批量保存方法 Save()
                    break;
                // MEMO6：增加，只有源模式下的AMS扫描
                // 批量保存
                case MenuOPTypeEnum.eMenuOPSaveBatchCommonAMS:
                    {
                        // If the batch save leaves no documents and a host has subscribed to
                        // CloseSaveUI, the control asks the host to close the save screen.
                        documentManager.BatchSaveCommonAMSDocument();//批量保存方法 Save()
                        if (documentManager.TotalDocCount <= 0 && CloseSaveUI != null)
                        {
                            CloseSaveUI();
                        }

                        break;
                    }
                // 合并导航上按钮事件处理
                case MenuOPTypeEnum.eMenuOPMargeDocCollectDataExAndBatchSaveCommonAMS:
                    {
                        // The list's edited data is collected into the documents before the save.
                        // If documents remain afterwards, the list is rebuilt with InitEx instead
                        // of closing.
                        docListCtrl.CollectData();
                        documentManager.BatchSaveCommonAMSDocument();
                        if (documentManager.TotalDocCount <= 0)
                        {
                            if (CloseSaveUI != null)
                            {
                                CloseSaveUI();
                            }
                        }
                        else
                        {
                            docListCtrl.InitEx(documentManager);
                        }
                        break;
                    }
                // 第一个文件
                case MenuOPTypeEnum.eMenuOPFirstDocumnet:
                    // Document numbers passed to ChangDocNo start at 1.
                    documentManager.ChangDocNo(1);
                    break;
                // 前一个文件
                case MenuOPTypeEnum.eMenuOPFormerDocument:
                    // CurrentDocIndex is 0-based, as the current-document case shows. The previous
                    // number is therefore CurrentDocIndex itself. Example: at index 2 (the third
                    // document) this moves to number 2.
                    documentManager.ChangDocNo(documentManager.CurrentDocIndex);
                    break;
                // 后一个文件
                case MenuOPTypeEnum.eMenuOPSubsequentDocument:
                    // Next document: from index 2 (number 3), CurrentDocIndex + 2 gives number 4.
                    documentManager.ChangDocNo(documentManager.CurrentDocIndex + 2);
                    break;
                // 最后一个文件
                case MenuOPTypeEnum.eMenuOPLastDocument:
                    // The total count is the number of the last document.
                    documentManager.ChangDocNo(documentManager.TotalDocCount);
                    break;
                // 当前所在文件
                case MenuOPTypeEnum.eMenuOPCurrentDocument:
                    // Redisplays the current document by turning its 0-based index into a 1-based
                    // number.
                    int docIndex = documentManager.CurrentDocIndex + 1;
                    documentManager.ChangDocNo(docIndex);
                    break;

                // 第一张
                case MenuOPTypeEnum.eMenuOPFirstPage:
                    // The null and zero-page checks come first, so CheckIsFirstPage only sees a
                    // document with pages. When it reports that the view is already at the first
                    // page for the viewer's mode, nothing changes.
                    if (documentManager.CurrentDocument == null || documentManager.CurrentDocument.PageCount == 0
                        || CommonCls.CheckIsFirstPage(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode))
                    {
                        return;
                    }
                    documentManager.ChangPageNo(1);
                    break;
                // 上一张
                case MenuOPTypeEnum.eMenuOPPreviousPage:
                    if (documentManager.CurrentDocument == null || documentManager.CurrentDocument.PageCount == 0
                        || CommonCls.CheckIsPreviousPage(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode))
                    {
                        return;
                    }
                    // CalPageNosByViewMode gives the page numbers visible in the current view
                    // mode, and previous moves to one before the first of them. Example: with
                    // pages 5 and 6 shown, the new page is 4.
                    documentManager.ChangPageNo(CommonCls.CalPageNosByViewMode(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode).Values.FirstOrDefault() - 1);
                    break;
                // 下一张
                case MenuOPTypeEnum.eMenuOPNextPage:
                    if (documentManager.CurrentDocument == null
                        || documentManager.CurrentDocument.PageCount == 0
                        || CommonCls.CheckIsNextPage(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode))
                    {
                        return;
                    }
                    // Next moves to one after the last visible page. Example: with pages 5 and 6
                    // shown, the new page is 7.
                    documentManager.ChangPageNo(CommonCls.CalPageNosByViewMode(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode).Values.LastOrDefault() + 1);
                    break;
                // 最后一张
                case MenuOPTypeEnum.eMenuOPLastPage:
                    if (documentManager.CurrentDocument == null || documentManager.CurrentDocument.PageCount == 0
                        || CommonCls.CheckIsLastPage(documentManager.CurrentDocument.PageCount, this.imageViewer.PageNo, this.imageViewer.ViewMode))
                    {
                        return;
                    }
                    // Page numbers are 1-based, so the last page number equals the page count.
                    documentManager.ChangPageNo(documentManager.CurrentDocument.PageCount);
                    break;
                // 当前页
                case MenuOPTypeEnum.eMenuOPCurrentPage:
                    if (documentManager.CurrentDocument == null || documentManager.CurrentDocument.PageCount == 0)
                    {
                        return;
                    }
                    // Redisplays the page the viewer currently shows.
                    documentManager.ChangPageNo(this.imageViewer.PageNo);
                    break;
                // 右转
                case MenuOPTypeEnum.eMenuOPRotateClockWise:
                    // Rotation needs a page. PrepareSelectPage records the command, sets the
                    // rotate cursor and passes the operation to the viewer.
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                // 左右翻转
                case MenuOPTypeEnum.eMenuOPMirror:
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                // 上下翻转
                case MenuOPTypeEnum.eMenuOPFlip:
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                // 删除页
                case MenuOPTypeEnum.eMenuOPDeletePage:
                    // Arms a delete. Pages are removed when the viewer reports a selection, or
                    // when eMenuOPDeletePageRange arrives while this command is pending.
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                // 移动页
                case MenuOPTypeEnum.eMenuOPMovePage:
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    PrepareSelectPage(menuType);
                    break;
                // 删除选中的页
                case MenuOPTypeEnum.eMenuOPDeletePageRange:
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    // Runs only while a delete-page command is pending. On success everything is
                    // reset. On failure the delete stays armed, so the user can select pages
                    // again.
                    if (WaitPageSelMenuType != MenuOPTypeEnum.eMenuOPDeletePage)
                    {
                        return;
                    }
                    if (documentManager.DeletePage(this.imageViewer.GetSelectPageNos(), imageViewer.PageNo))
                    {
                        ResetFunctionEx();
                        return;
                    }
                    WaitPageSelMenuType = MenuOPTypeEnum.eMenuOPDeletePage;
                    break;
                // 需要这个功能 上下左右键删除
                case MenuOPTypeEnum.eMenuOPDeletePageDirect:
                    // Deletes only the page the viewer currently shows, with no selection step. A
                    // failed delete returns without resetting.
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    List<int> lstDocDtePage = new List<int>();
                    lstDocDtePage.Add(this.imageViewer.PageNo);
                    if (!documentManager.DeletePage(lstDocDtePage, imageViewer.PageNo))
                    {
                        return;
                    }
                    ResetFunctionEx();
                    break;
                // Zone OCR sets the index panel to expect a drawn zone, stores the current cursor
                // in cursorBackup and puts the viewer into OCR mode. The command is not recorded
                // in WaitPageSelMenuType.
                case MenuOPTypeEnum.eMenuOPOcrPage://ZoneOcr
                    if (!NeedHasOperation())
                    {
                        return;
                    }
                    indexShow.NeedDrawOcr = true;
                    SetCursor(menuType);
                    this.imageViewer.ExecuteOp(menuType);
                    break;
                
                // 索引区放大
                case MenuOPTypeEnum.eMenuOPIndexZoom:
                    // Needs at least one document. The current document is then passed to
                    // IndexZoomCls as it is.
                    if (documentManager.TotalDocCount <= 0)
                    {
                        return;
                    }
                    IndexZoomCls.Process(documentManager.CurrentDocument);
                    break;
                case MenuOPTypeEnum.eMenuOPUploadDocument://上传文档
                    // Opens the progress window sized from the document count. The manager's
                    // upload progress event then updates it.
                    StartSaveProgressUI();
                    break;
                case MenuOPTypeEnum.eMenuOPCloseProgressUI://关闭进度条
                    // Closes the window and clears the field, so the next upload builds a new one.
                    EndProgressUI();
                    break;
                case MenuOPTypeEnum.eMenuOPExit:
                    // Application.Exit closes every window of the application, not just this
                    // control.
                    Application.Exit();
                    break;
                default:
                    // Any other command, such as scanning, is passed straight to the viewer.
                    this.imageViewer.ExecuteOp(menuType);
                    break;
            }

        }

        /// <summary>
        /// The viewer raises this when a page selection ends. It completes whichever command
        /// WaitPageSelMenuType holds, so with no pending command (eMenuOPClearOperate) the default
        /// branch does nothing.
        /// </summary>
        void imageViewer_PageSelectedEndChangedEvent()
        {
            switch (WaitPageSelMenuType)
            {
                // Splits at the selected pages. Only a successful split resets; a failed one
                // leaves split armed for another selection.
                case MenuOPTypeEnum.eMenuOPSplit://分割
                    // 03.30 采用当前缩略图中选择的页码
                    if (documentManager.SplitDocument(imageViewer.GetSelectPageNos()))
                    {
                        ResetFunctionEx();
                    }
                    break;
                case MenuOPTypeEnum.eMenuOPMarge://合并
                    // 03.30 采用当前缩略图中选择的页码
                    documentManager.MergeDocument();
                    break;
                case MenuOPTypeEnum.eMenuOPSave:
                    // 03.30 采用当前缩略图中选择的页码
                    documentManager.SaveDocument();
                    break;
                case MenuOPTypeEnum.eMenuOPSaveBatch:
                    // 03.30 采用当前缩略图中选择的页码
                    documentManager.BatchSaveDocument();
                    break;
                // 第一个文件
                case MenuOPTypeEnum.eMenuOPFirstDocumnet:
                    documentManager.ChangDocNo(1);
                    break;
                // 前一个文件
                case MenuOPTypeEnum.eMenuOPFormerDocument:
                    documentManager.ChangDocNo(documentManager.CurrentDocIndex);
                    break;
                // 后一个文件
                case MenuOPTypeEnum.eMenuOPSubsequentDocument:
                    documentManager.ChangDocNo(documentManager.CurrentDocIndex + 2);
                    break;
                // 最后一个文件
                case MenuOPTypeEnum.eMenuOPLastDocument:
                    documentManager.ChangDocNo(documentManager.TotalDocCount);
                    break;
                case MenuOPTypeEnum.eMenuOPCurrentDocument:
                    int docIndex = documentManager.CurrentDocIndex + 1;
                    documentManager.ChangDocNo(docIndex);
                    break;
                // Deletes only when CheckSinglePageEvent accepts the pending command for the
                // configured image mode. The selection and current page go to DeletePage, and a
                // success resets everything.
                case MenuOPTypeEnum.eMenuOPDeletePage:
                    // 03.30 单页模式下，当前页不需要用户选择页码
                    if (EventManager.CheckSinglePageEvent(WaitPageSelMenuType, industryConfigDAL.ImageEnMode)
                        && documentManager.DeletePage(this.imageViewer.GetSelectPageNos(), imageViewer.PageNo))
                    {
                        ResetFunctionEx();
                    }
                    break;

                // 索引区放大
                case MenuOPTypeEnum.eMenuOPIndexZoom:
                    // Same guard as in the dispatcher: with no documents the zoom is skipped.
                    if (documentManager.TotalDocCount <= 0)
                    {
                        return;
                    }
                    IndexZoomCls.Process(documentManager.CurrentDocument);
                    break;
                case MenuOPTypeEnum.eMenuOPAbout:
                    PrisaTix.ScanUISICtrlLib.AboutFrm aboutFrm = new PrisaTix.ScanUISICtrlLib.AboutFrm();
                    aboutFrm.ShowDialog();
                    break;
                case MenuOPTypeEnum.eMenuOPExit:
                    Application.Exit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 需要保存当前的操作。
        /// </summary>
        /// <param name="menuType"></param>
        private void PrepareSelectPage(MenuOPTypeEnum menuType)
        {
            // The pending command is stored before the viewer call, so the selection handler knows
            // which operation to finish when the viewer reports pages.
            WaitPageSelMenuType = menuType;
            SetCursor(menuType);
            this.imageViewer.ExecuteOp(menuType);
        }
        /// <summary>
        /// 索引DocTye切换事件处理
        /// </summary>
        /// <param name="docType"></param>
        private void indexShow_DocTypChangedEvent(DocType docType)
        {
            //XMLTypedocument 与docType 存在强关系,更改是需要重新加载
            documentManager.UpdateDocTypeToConfig(docType);
        }
        /// <summary>
        /// DocType
        /// </summary>
        /// <param name="docType"></param>
        private void DocTypeChangedEvent(DocType docType)
        {
            // Shows the document type the manager reports in the index panel.
            indexShow.ShowDocType(docType);
        }

        /// <summary>
        /// Disposes the components container when disposing. The child controls are disposed by the
        /// base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows窗体设计器生成的代码

        /// <summary>
        /// Builds the layout: a split with the tab control (local save, upload, email) on the left
        /// and the image viewer on the right. It also wires the index panel, viewer, path box and
        /// KeyDown events to this control's handlers. Layout is suspended while properties are set
        /// and resumed at the end, so each container arranges its children once.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.indexPanl = new System.Windows.Forms.Panel();
            this.fnpSaveTag = new System.Windows.Forms.TabControl();
            this.localSaveTag = new System.Windows.Forms.TabPage();
            this.treeViewIndexSplit = new System.Windows.Forms.SplitContainer();
            this.pathDocSplit = new System.Windows.Forms.SplitContainer();
            this.pathSelect = new System.Windows.Forms.Button();
            this.pathTxt = new System.Windows.Forms.TextBox();
            this.pathLbl = new System.Windows.Forms.Label();
            this.docListCtrl = new PrisaTix.ScanUISICtrlLib.CommonDocListCtrl();
            this.indexParentPanl = new System.Windows.Forms.Panel();
            this.saveToolBarUserCtrl = new PrisaTix.ToolBarCtrl.CommonSaveToolBarUserCtrl();
            this.uploadServerTag = new System.Windows.Forms.TabPage();
            this.uploadServerPanl = new System.Windows.Forms.Panel();
            this.uploadDockPnl = new System.Windows.Forms.Panel();
            this.indexShow = new PrisaTix.IndexShowCtrl.IndexShowUserCtrl();
            this.auditPanl = new System.Windows.Forms.Panel();
            this.auditDocBtn = new System.Windows.Forms.Button();
            this.emailTag = new System.Windows.Forms.TabPage();
            this.imageViewer = new PrisaTix.ImageViewerCtrl.ImageViewerUserCtrl();
            this.docPanl = new System.Windows.Forms.Panel();
            this.selectBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.indexPanl.SuspendLayout();
            this.fnpSaveTag.SuspendLayout();
            this.localSaveTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewIndexSplit)).BeginInit();
            this.treeViewIndexSplit.Panel1.SuspendLayout();
            this.treeViewIndexSplit.Panel2.SuspendLayout();
            this.treeViewIndexSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathDocSplit)).BeginInit();
            this.pathDocSplit.Panel1.SuspendLayout();
            this.pathDocSplit.Panel2.SuspendLayout();
            this.pathDocSplit.SuspendLayout();
            this.indexParentPanl.SuspendLayout();
            this.uploadServerTag.SuspendLayout();
            this.uploadServerPanl.SuspendLayout();
            this.uploadDockPnl.SuspendLayout();
            this.auditPanl.SuspendLayout();
            this.docPanl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.indexPanl);
            this.splitContainer.Panel1MinSize = 50;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.imageViewer);
            this.splitContainer.Size = new System.Drawing.Size(1050, 536);
            this.splitContainer.SplitterDistance = 500;
            this.splitContainer.TabIndex = 2;
            // 
            // indexPanl
            // 
            this.indexPanl.Controls.Add(this.fnpSaveTag);
            this.indexPanl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexPanl.Location = new System.Drawing.Point(0, 0);
            this.indexPanl.Name = "indexPanl";
            this.indexPanl.Size = new System.Drawing.Size(500, 536);
            this.indexPanl.TabIndex = 3;
            // 
            // fnpSaveTag
            // 
            this.fnpSaveTag.Controls.Add(this.localSaveTag);
            this.fnpSaveTag.Controls.Add(this.uploadServerTag);
            this.fnpSaveTag.Controls.Add(this.emailTag);
            this.fnpSaveTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fnpSaveTag.Location = new System.Drawing.Point(0, 0);
            this.fnpSaveTag.Name = "fnpSaveTag";
            this.fnpSaveTag.SelectedIndex = 0;
            this.fnpSaveTag.Size = new System.Drawing.Size(500, 536);
            this.fnpSaveTag.TabIndex = 2;
            // 
            // localSaveTag
            // 
            this.localSaveTag.Controls.Add(this.treeViewIndexSplit);
            this.localSaveTag.Location = new System.Drawing.Point(4, 22);
            this.localSaveTag.Name = "localSaveTag";
            this.localSaveTag.Padding = new System.Windows.Forms.Padding(3);
            this.localSaveTag.Size = new System.Drawing.Size(492, 510);
            this.localSaveTag.TabIndex = 0;
            this.localSaveTag.Text = "本地保存";
            this.localSaveTag.UseVisualStyleBackColor = true;
            // 
            // treeViewIndexSplit
            // 
            this.treeViewIndexSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewIndexSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.treeViewIndexSplit.Location = new System.Drawing.Point(3, 3);
            this.treeViewIndexSplit.Name = "treeViewIndexSplit";
            this.treeViewIndexSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // treeViewIndexSplit.Panel1
            // 
            this.treeViewIndexSplit.Panel1.Controls.Add(this.pathDocSplit);
            // 
            // treeViewIndexSplit.Panel2
            // 
            this.treeViewIndexSplit.Panel2.Controls.Add(this.indexParentPanl);
            this.treeViewIndexSplit.Size = new System.Drawing.Size(486, 504);
            this.treeViewIndexSplit.SplitterDistance = 451;
            this.treeViewIndexSplit.TabIndex = 1;
            // 
            // pathDocSplit
            // 
            this.pathDocSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathDocSplit.Location = new System.Drawing.Point(0, 0);
            this.pathDocSplit.Name = "pathDocSplit";
            this.pathDocSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // pathDocSplit.Panel1
            // 
            this.pathDocSplit.Panel1.Controls.Add(this.pathSelect);
            this.pathDocSplit.Panel1.Controls.Add(this.pathTxt);
            this.pathDocSplit.Panel1.Controls.Add(this.pathLbl);
            // 
            // pathDocSplit.Panel2
            // 
            this.pathDocSplit.Panel2.Controls.Add(this.docListCtrl);
            this.pathDocSplit.Size = new System.Drawing.Size(486, 451);
            this.pathDocSplit.SplitterDistance = 27;
            this.pathDocSplit.TabIndex = 5;
            // 
            // pathSelect
            // 
            this.pathSelect.Location = new System.Drawing.Point(436, 1);
            this.pathSelect.Name = "pathSelect";
            this.pathSelect.Size = new System.Drawing.Size(47, 23);
            this.pathSelect.TabIndex = 14;
            this.pathSelect.Text = "浏览";
            this.pathSelect.Click += new System.EventHandler(this.pathSelect_Click);
            // 
            // pathTxt
            // 
            this.pathTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pathTxt.Location = new System.Drawing.Point(47, 3);
            this.pathTxt.Name = "pathTxt";
            this.pathTxt.Size = new System.Drawing.Size(383, 21);
            this.pathTxt.TabIndex = 13;
            this.pathTxt.Text = "C:\\Program Files (x86)\\ScanVendor\\FNPScan\\Output";
            this.pathTxt.TextChanged += new System.EventHandler(this.pathTxt_TextChanged);
            // 
            // pathLbl
            // 
            this.pathLbl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.pathLbl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pathLbl.Location = new System.Drawing.Point(3, 1);
            this.pathLbl.Name = "pathLbl";
            this.pathLbl.Size = new System.Drawing.Size(46, 24);
            this.pathLbl.TabIndex = 12;
            this.pathLbl.Text = "路径:";
            this.pathLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // docListCtrl
            // 
            this.docListCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docListCtrl.Location = new System.Drawing.Point(0, 0);
            this.docListCtrl.Name = "docListCtrl";
            this.docListCtrl.Size = new System.Drawing.Size(486, 420);
            this.docListCtrl.TabIndex = 2;
            // 
            // indexParentPanl
            // 
            this.indexParentPanl.Controls.Add(this.saveToolBarUserCtrl);
            this.indexParentPanl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexParentPanl.Location = new System.Drawing.Point(0, 0);
            this.indexParentPanl.Name = "indexParentPanl";
            this.indexParentPanl.Size = new System.Drawing.Size(486, 49);
            this.indexParentPanl.TabIndex = 2;
            // 
            // saveToolBarUserCtrl
            // 
            this.saveToolBarUserCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.saveToolBarUserCtrl.Location = new System.Drawing.Point(0, 4);
            this.saveToolBarUserCtrl.Name = "saveToolBarUserCtrl";
            this.saveToolBarUserCtrl.Size = new System.Drawing.Size(486, 45);
            this.saveToolBarUserCtrl.TabIndex = 2;
            // 
            // uploadServerTag
            // 
            this.uploadServerTag.Controls.Add(this.uploadServerPanl);
            this.uploadServerTag.Location = new System.Drawing.Point(4, 22);
            this.uploadServerTag.Name = "uploadServerTag";
            this.uploadServerTag.Padding = new System.Windows.Forms.Padding(3);
            this.uploadServerTag.Size = new System.Drawing.Size(492, 510);
            this.uploadServerTag.TabIndex = 1;
            this.uploadServerTag.Text = "上传到服务器";
            this.uploadServerTag.UseVisualStyleBackColor = true;
            // 
            // uploadServerPanl
            // 
            this.uploadServerPanl.Controls.Add(this.uploadDockPnl);
            this.uploadServerPanl.Controls.Add(this.auditPanl);
            this.uploadServerPanl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uploadServerPanl.Location = new System.Drawing.Point(3, 3);
            this.uploadServerPanl.Name = "uploadServerPanl";
            this.uploadServerPanl.Size = new System.Drawing.Size(486, 504);
            this.uploadServerPanl.TabIndex = 3;
            // 
            // uploadDockPnl
            // 
            this.uploadDockPnl.Controls.Add(this.indexShow);
            this.uploadDockPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uploadDockPnl.Location = new System.Drawing.Point(0, 0);
            this.uploadDockPnl.Name = "uploadDockPnl";
            this.uploadDockPnl.Size = new System.Drawing.Size(486, 470);
            this.uploadDockPnl.TabIndex = 3;
            // 
            // indexShow
            // 
            this.indexShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexShow.Location = new System.Drawing.Point(0, 0);
            this.indexShow.Name = "indexShow";
            this.indexShow.NeedDrawOcr = false;
            this.indexShow.Size = new System.Drawing.Size(486, 470);
            this.indexShow.TabIndex = 0;
            this.indexShow.MenuItemClickEvent += new PrisaTix.SystemFunctionLib.UserMenuOPEventHanlder(this.userMenu_MenuItemClickEvent);
            this.indexShow.DocTypChangedEvent += new PrisaTix.SystemFunctionLib.DocTypChanged(this.indexShow_DocTypChangedEvent);
            this.indexShow.RefreshDocumentEvent += new PrisaTix.SystemFunctionLib.RefreshDocument(this.RefreshDocumentHandler);
            this.indexShow.StartRefreshFieldValueEvent += new PrisaTix.SystemFunctionLib.VoidEventHandler(this.indexShow_StartRefreshFieldValueEvent);
            this.indexShow.RefreshFieldValueEvent += new PrisaTix.SystemFunctionLib.VoidEventHandler(this.indexShow_RefreshFieldValueEvent);
            // 
            // auditPanl
            // 
            this.auditPanl.Controls.Add(this.auditDocBtn);
            this.auditPanl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.auditPanl.Location = new System.Drawing.Point(0, 470);
            this.auditPanl.Name = "auditPanl";
            this.auditPanl.Size = new System.Drawing.Size(486, 34);
            this.auditPanl.TabIndex = 2;
            this.auditPanl.Visible = false;
            // 
            // auditDocBtn
            // 
            this.auditDocBtn.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.auditDocBtn.Location = new System.Drawing.Point(243, 6);
            this.auditDocBtn.Name = "auditDocBtn";
            this.auditDocBtn.Size = new System.Drawing.Size(75, 23);
            this.auditDocBtn.TabIndex = 0;
            this.auditDocBtn.Text = "审核";
            this.auditDocBtn.UseVisualStyleBackColor = true;
            this.auditDocBtn.Click += new System.EventHandler(this.auditDocBtn_Click);
            // 
            // emailTag
            // 
            this.emailTag.Location = new System.Drawing.Point(4, 22);
            this.emailTag.Name = "emailTag";
            this.emailTag.Size = new System.Drawing.Size(492, 510);
            this.emailTag.TabIndex = 2;
            this.emailTag.Text = "发送邮件";
            this.emailTag.UseVisualStyleBackColor = true;
            // 
            // imageViewer
            // 
            this.imageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewer.Location = new System.Drawing.Point(0, 0);
            this.imageViewer.Name = "imageViewer";
            this.imageViewer.PageNo = 0;
            this.imageViewer.Size = new System.Drawing.Size(546, 536);
            this.imageViewer.TabIndex = 0;
            this.imageViewer.ZoonChangedEvent += new PrisaTix.SystemFunctionLib.ZoonChanged(this.imageViewer_ZoonChangedEvent);
            this.imageViewer.MenuItemClickEvent += new PrisaTix.SystemFunctionLib.UserMenuOPEventHanlder(this.userMenu_MenuItemClickEvent);
            this.imageViewer.PageSelectedEndChangedEvent += new PrisaTix.SystemFunctionLib.PageSelectedEndChanged(this.imageViewer_PageSelectedEndChangedEvent);
            // 
            // docPanl
            // 
            this.docPanl.Controls.Add(this.splitContainer);
            this.docPanl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docPanl.Location = new System.Drawing.Point(0, 0);
            this.docPanl.Name = "docPanl";
            this.docPanl.Size = new System.Drawing.Size(1050, 536);
            this.docPanl.TabIndex = 3;
            // 
            // selectBrowserDialog
            // 
            this.selectBrowserDialog.Description = "Select the folder used to import file(s).";
            this.selectBrowserDialog.SelectedPath = "C:\\";
            // 
            // SaveMainfrmCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.docPanl);
            this.Name = "SaveMainfrmCtrl";
            this.Size = new System.Drawing.Size(1050, 536);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Mainfrm_KeyDown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.indexPanl.ResumeLayout(false);
            this.fnpSaveTag.ResumeLayout(false);
            this.localSaveTag.ResumeLayout(false);
            this.treeViewIndexSplit.Panel1.ResumeLayout(false);
            this.treeViewIndexSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewIndexSplit)).EndInit();
            this.treeViewIndexSplit.ResumeLayout(false);
            this.pathDocSplit.Panel1.ResumeLayout(false);
            this.pathDocSplit.Panel1.PerformLayout();
            this.pathDocSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pathDocSplit)).EndInit();
            this.pathDocSplit.ResumeLayout(false);
            this.indexParentPanl.ResumeLayout(false);
            this.uploadServerTag.ResumeLayout(false);
            this.uploadServerPanl.ResumeLayout(false);
            this.uploadDockPnl.ResumeLayout(false);
            this.auditPanl.ResumeLayout(false);
            this.docPanl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The index panel's refresh request is passed straight to the manager's lookup refresh.
        /// </summary>
        private void RefreshDocumentHandler()
        {
            documentManager.RefreshLookupDocument();
        }

        #endregion
        /// <summary>
        /// Stays null here. Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 父容器
        /// </summary>
        private System.Windows.Forms.Panel docPanl;
        private System.Windows.Forms.SplitContainer splitContainer;
        /// <summary>
        /// Right-hand viewer. It reports selections, zoom regions, OCR regions and move gestures
        /// back to this control.
        /// </summary>
        private ImageViewerUserCtrl imageViewer;
        private System.Windows.Forms.Panel indexPanl;
        private PrisaTix.IndexShowCtrl.IndexShowUserCtrl indexShow;
        private PrisaTix.ScanUISICtrlLib.CommonDocListCtrl docListCtrl;
        private PrisaTix.ToolBarCtrl.CommonSaveToolBarUserCtrl saveToolBarUserCtrl;
        /// <summary>
        /// Holds the three tab pages. Init always removes emailTag, and removes uploadServerTag
        /// when URL upload is off.
        /// </summary>
        private System.Windows.Forms.TabControl fnpSaveTag;
        private System.Windows.Forms.TabPage localSaveTag;
        private System.Windows.Forms.TabPage uploadServerTag;
        private System.Windows.Forms.Panel auditPanl;
        private System.Windows.Forms.Button auditDocBtn;
        private System.Windows.Forms.Panel uploadServerPanl;
        private System.Windows.Forms.Panel uploadDockPnl;
        private System.Windows.Forms.SplitContainer pathDocSplit;
        /// <summary>
        /// Save path box. Each change of its text is pushed to the save toolbar.
        /// </summary>
        private System.Windows.Forms.TextBox pathTxt;
        private System.Windows.Forms.Label pathLbl;
        private System.Windows.Forms.Button pathSelect;
        private System.Windows.Forms.FolderBrowserDialog selectBrowserDialog;
        private System.Windows.Forms.TabPage emailTag;
        private System.Windows.Forms.Panel indexParentPanl;
        private System.Windows.Forms.SplitContainer treeViewIndexSplit;

        /// <summary>
        /// 文档切换
        /// </summary>
        private void DocumentChangedEvent(XmlTypeDocument doc, int totalCount, int docNo)
        {
            // doc may be null, as the guard below shows. The null is still passed to the index
            // panel, viewer and list. DocIndex is set to docNo exactly as the manager passed it.
            indexShow.ShowDocument(doc, totalCount, docNo);
            imageViewer.DisplayImageDoc(doc);
            if (doc != null)
            {
                doc.DocIndex = docNo;
            }
            docListCtrl.ShowDocument(doc, totalCount, docNo);
        }

        /// <summary>
        /// A zoom rectangle from the viewer, with its page number, goes unchanged to the index
        /// panel.
        /// </summary>
        private void imageViewer_ZoonChangedEvent(int pageNo, int left, int top, int width, int height)
        {
            indexShow.ZoonChangedEvent(pageNo, left, top, width, height);
        }
        /// <summary>
        /// A pop-up OCR request carries the page, OCR language code, rectangle and target field
        /// name to the index panel unchanged.
        /// </summary>
        private void imageViewer_PopMenuOCRChangedEvent(int pageNo, int ocrLan, int left, int top, int width, int height, string fielName)
        {
            indexShow.PopMenuOCRChangedEvent(pageNo, ocrLan, left, top, width, height, fielName);
        }

        /// <summary>
        /// 开始上传文档
        /// </summary>
        private void StartSaveProgressUI()
        {
            // An existing window is reused. Init is called again with 1 and the current document
            // count, so each upload starts from a fresh range.
            if (progressUI == null)
            {
                progressUI = new PrisaTix.ScanUISICtrlLib.ProgressUI();
            }
            this.progressUI.Init(1, documentManager.TotalDocCount, industryConfigDAL.UploadProgressTitle, industryConfigDAL.UploadProgressMsg);
            progressUI.Show();
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="value"></param>
        private void UpdateProgressUI(int value, string docNo)
        {
            // Updates are ignored before StartSaveProgressUI creates the window and after
            // EndProgressUI clears it. Show is called each time so a hidden window reappears.
            if (progressUI != null)
            {
                progressUI.UpdateValue(value, docNo);
                progressUI.Show();
            }
        }
        /// <summary>
        /// 关闭进度条
        /// </summary>
        private void EndProgressUI()
        {
            if (progressUI != null)
            {
                progressUI.Close();
            }
            // The field is cleared even when no window existed.
            progressUI = null;
        }

        private void DocPageChangedEvent(XmlTypeDocument doc, int pageNo)
        {
            // pageNo is 1-based. Example: page 3 is doc.Pages[2], whose PageIndex becomes 2. The
            // viewer is updated before the page entry is checked.
            imageViewer.DisplayImagePage(doc, pageNo);
            if (doc.Pages[pageNo - 1] == null)
            {
                return;
            }
            doc.Pages[pageNo - 1].PageIndex = pageNo - 1;// 设置页索引;
        }

        /// <summary>
        /// 移动页面
        /// </summary>
        private void imageViewer_ExecuteMovePageEvent()
        {
            // Moves the pages currently selected in the viewer. The target position is left to the
            // manager.
            documentManager.MovePage(this.imageViewer.GetSelectPageNos()); 
        }


        /// <summary>
        /// 重置根菜单操作
        /// </summary>
        private void ResetFunctionEx()
        {
            // State fields are cleared first, then the temporary images, and the viewer is told to
            // clear last.
            indexShow.NeedDrawOcr = false;
            insertReScanCount = 0;
            Cursor = Cursors.Default;
            WaitPageSelMenuType = MenuOPTypeEnum.eMenuOPClearOperate;
            SystemScanMode = 0;
            if (InsertScanImages != null)
            {
                // Each listed file is deleted before the list is emptied. File.Delete ignores a
                // missing file, but a locked file or invalid path throws. That exception would
                // leave the list uncleared and the viewer not reset.
                InsertScanImages.ForEach(item => System.IO.File.Delete(item));
                InsertScanImages.Clear();
            }
            this.imageViewer.ExecuteOp(MenuOPTypeEnum.eMenuOPClearOperate);
        }

        /// <summary>
        /// Lighter than ResetFunctionEx: only this control's and the viewer's cursors are restored.
        /// The pending command and image files stay.
        /// </summary>
        private void ResetCursorColorEx()
        {
            Cursor = Cursors.Default;
            imageViewer.ResetCursorColorEx();
        }

        /// <summary>
        /// 修改光标
        /// </summary>
        /// <param name="menuType"></param>
        private void SetCursor(MenuOPTypeEnum menuType)
        {
            // Commands in the first group keep the current cursor. Each page-operation case saves
            // Cursor.Current into cursorBackup, then loads the named .cur file from the cursor
            // directory. The Cursor constructor reads that file, so a missing file raises an
            // exception out of the dispatcher.
            switch (menuType)
            {
                case MenuOPTypeEnum.eMenuOPClearOperate:
                case MenuOPTypeEnum.eMenuOPScanDocument:
                case MenuOPTypeEnum.eMenuOPCreateDocument:
                case MenuOPTypeEnum.eMenuOPDeleteDocument:
                case MenuOPTypeEnum.eMenuOPMarge:
                case MenuOPTypeEnum.eMenuOPSave:
                case MenuOPTypeEnum.eMenuOPSaveBatch:
                case MenuOPTypeEnum.eMenuOPSaveBatchCommonAMS:
                case MenuOPTypeEnum.eMenuOPMargeDocCollectDataExAndBatchSaveCommonAMS:
                case MenuOPTypeEnum.eMenuOPFirstDocumnet:
                case MenuOPTypeEnum.eMenuOPFormerDocument:
                case MenuOPTypeEnum.eMenuOPSubsequentDocument:
                case MenuOPTypeEnum.eMenuOPLastDocument:
                case MenuOPTypeEnum.eMenuOPCurrentDocument:
                case MenuOPTypeEnum.eMenuOPFirstPage:
                case MenuOPTypeEnum.eMenuOPPreviousPage:
                case MenuOPTypeEnum.eMenuOPNextPage:
                case MenuOPTypeEnum.eMenuOPLastPage:
                case MenuOPTypeEnum.eMenuOPSaveWithOCR:
                case MenuOPTypeEnum.eMenuOPBatchModifyFieldValue:
                case MenuOPTypeEnum.eMenuOPCurrentPage:
                    break;
                case MenuOPTypeEnum.eMenuOPSplit:// 分割
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "split.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPInsert: // 插入
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "insert.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPReInsert:// 重扫
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "rescan.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPRotateClockWise://右转
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "rotateright.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPMirror:// 镜像
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "flip.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPFlip:// 翻转
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "rotateleft.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPDeletePage:// 删除
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "delete.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPMovePage:// 移动
                    {
                        // 设置光标
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        this.Cursor = new System.Windows.Forms.Cursor(System.IO.Path.Combine(CommonPath.GetCursorPath(), "move.cur"));
                        break;
                    }
                case MenuOPTypeEnum.eMenuOPOcrPage:// 范围OCR
                    {
                        // OCR keeps its current cursor and only saves it into cursorBackup.
                        cursorBackup = System.Windows.Forms.Cursor.Current;
                        break;
                    }
                // Any command not listed, such as the audit or exit commands, leaves the cursor
                // unchanged.
                default:
                    break;
            }
        }
    }
}
