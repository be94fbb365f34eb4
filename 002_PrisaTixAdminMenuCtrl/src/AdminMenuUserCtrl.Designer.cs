namespace PrisaTix.AdminMenuCtrl
{
    partial class AdminMenuUserCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSplit1MenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSplit2MenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.selectScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onemodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twomodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fourmodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eightmodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSplit1MenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.zoomtoselectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magnifierMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hanpanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSplit2MenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSplit3MenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.bestFitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fittoHeightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fittoWidthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.docSplitMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.gotoDocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.gotoPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rescanPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.rotate90MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotate180MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotate270MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orgProblemSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanSelecterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advanceScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initScanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemRegMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lanSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helperMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contractMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTypeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitSystemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainMenu.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileTypeMenuItem,
            this.fileMenuItem,
            this.viewMenuItem,
            this.documentMenuItem,
            this.pageMenuItem,
            this.toolMenuItem,
            this.settingMenuItem,
            this.lanSetMenuItem,
            this.helperMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(783, 23);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainMenu_KeyDown);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.scanMenuItem,
            this.stopMenuItem,
            this.deleteMenuItem,
            this.clearDocMenuItem,
            this.fileSplit1MenuItem,
            this.saveMenuItem,
            this.saveAllMenuItem,
            this.fileSplit2MenuItem,
            this.selectScanMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(43, 19);
            this.fileMenuItem.Text = "文件";
            this.fileMenuItem.Visible = false;
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.Size = new System.Drawing.Size(152, 22);
            this.newMenuItem.Text = "新建";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            // 
            // scanMenuItem
            // 
            this.scanMenuItem.Name = "scanMenuItem";
            this.scanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.scanMenuItem.Text = "掃描";
            this.scanMenuItem.Click += new System.EventHandler(this.scanMenuItem_Click);
            // 
            // stopMenuItem
            // 
            this.stopMenuItem.Name = "stopMenuItem";
            this.stopMenuItem.Size = new System.Drawing.Size(152, 22);
            this.stopMenuItem.Text = "停止";
            this.stopMenuItem.Visible = false;
            this.stopMenuItem.Click += new System.EventHandler(this.stopMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteMenuItem.Text = "删除";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // clearDocMenuItem
            // 
            this.clearDocMenuItem.Name = "clearDocMenuItem";
            this.clearDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.clearDocMenuItem.Text = "清除";
            this.clearDocMenuItem.Click += new System.EventHandler(this.clearDocMenuItem_Click);
            // 
            // fileSplit1MenuItem
            // 
            this.fileSplit1MenuItem.Name = "fileSplit1MenuItem";
            this.fileSplit1MenuItem.Size = new System.Drawing.Size(149, 6);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveMenuItem.Text = "保存";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAllMenuItem
            // 
            this.saveAllMenuItem.Name = "saveAllMenuItem";
            this.saveAllMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveAllMenuItem.Text = "保存所有";
            this.saveAllMenuItem.Click += new System.EventHandler(this.saveAllMenuItem_Click);
            // 
            // fileSplit2MenuItem
            // 
            this.fileSplit2MenuItem.Name = "fileSplit2MenuItem";
            this.fileSplit2MenuItem.Size = new System.Drawing.Size(149, 6);
            // 
            // selectScanMenuItem
            // 
            this.selectScanMenuItem.Name = "selectScanMenuItem";
            this.selectScanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.selectScanMenuItem.Text = "選擇掃描儀";
            this.selectScanMenuItem.Visible = false;
            this.selectScanMenuItem.Click += new System.EventHandler(this.selectScanMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitMenuItem.Text = "退出";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onemodeMenuItem,
            this.twomodeMenuItem,
            this.fourmodeMenuItem,
            this.eightmodeMenuItem,
            this.viewSplit1MenuItem,
            this.zoomtoselectMenuItem,
            this.magnifierMenuItem,
            this.hanpanMenuItem,
            this.viewSplit2MenuItem,
            this.zoomInMenuItem,
            this.zoomOutMenuItem,
            this.viewSplit3MenuItem,
            this.bestFitMenuItem,
            this.fittoHeightMenuItem,
            this.fittoWidthMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Size = new System.Drawing.Size(43, 19);
            this.viewMenuItem.Text = "視圖";
            this.viewMenuItem.Visible = false;
            // 
            // onemodeMenuItem
            // 
            this.onemodeMenuItem.Name = "onemodeMenuItem";
            this.onemodeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.onemodeMenuItem.Text = "一頁";
            this.onemodeMenuItem.Click += new System.EventHandler(this.onemodeMenuItem_Click);
            // 
            // twomodeMenuItem
            // 
            this.twomodeMenuItem.Name = "twomodeMenuItem";
            this.twomodeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.twomodeMenuItem.Text = "二頁";
            this.twomodeMenuItem.Click += new System.EventHandler(this.twomodeMenuItem_Click);
            // 
            // fourmodeMenuItem
            // 
            this.fourmodeMenuItem.Name = "fourmodeMenuItem";
            this.fourmodeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fourmodeMenuItem.Text = "四頁";
            this.fourmodeMenuItem.Click += new System.EventHandler(this.fourmodeMenuItem_Click);
            // 
            // eightmodeMenuItem
            // 
            this.eightmodeMenuItem.Name = "eightmodeMenuItem";
            this.eightmodeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.eightmodeMenuItem.Text = "八頁";
            this.eightmodeMenuItem.Click += new System.EventHandler(this.eightmodeMenuItem_Click);
            // 
            // viewSplit1MenuItem
            // 
            this.viewSplit1MenuItem.Name = "viewSplit1MenuItem";
            this.viewSplit1MenuItem.Size = new System.Drawing.Size(149, 6);
            // 
            // zoomtoselectMenuItem
            // 
            this.zoomtoselectMenuItem.Name = "zoomtoselectMenuItem";
            this.zoomtoselectMenuItem.Size = new System.Drawing.Size(152, 22);
            this.zoomtoselectMenuItem.Text = "放大區域";
            this.zoomtoselectMenuItem.Click += new System.EventHandler(this.zoomtoselectMenuItem_Click);
            // 
            // magnifierMenuItem
            // 
            this.magnifierMenuItem.Name = "magnifierMenuItem";
            this.magnifierMenuItem.Size = new System.Drawing.Size(152, 22);
            this.magnifierMenuItem.Text = "放大鏡";
            this.magnifierMenuItem.Click += new System.EventHandler(this.magnifierMenuItem_Click);
            // 
            // hanpanMenuItem
            // 
            this.hanpanMenuItem.Name = "hanpanMenuItem";
            this.hanpanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.hanpanMenuItem.Text = "復原";
            this.hanpanMenuItem.Click += new System.EventHandler(this.hanpanMenuItem_Click);
            // 
            // viewSplit2MenuItem
            // 
            this.viewSplit2MenuItem.Name = "viewSplit2MenuItem";
            this.viewSplit2MenuItem.Size = new System.Drawing.Size(149, 6);
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.Size = new System.Drawing.Size(152, 22);
            this.zoomInMenuItem.Text = "放大";
            this.zoomInMenuItem.Click += new System.EventHandler(this.zoomInMenuItem_Click);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.Size = new System.Drawing.Size(152, 22);
            this.zoomOutMenuItem.Text = "縮小";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.zoomOutMenuItem_Click);
            // 
            // viewSplit3MenuItem
            // 
            this.viewSplit3MenuItem.Name = "viewSplit3MenuItem";
            this.viewSplit3MenuItem.Size = new System.Drawing.Size(149, 6);
            // 
            // bestFitMenuItem
            // 
            this.bestFitMenuItem.Name = "bestFitMenuItem";
            this.bestFitMenuItem.Size = new System.Drawing.Size(152, 22);
            this.bestFitMenuItem.Text = "最佳大小";
            this.bestFitMenuItem.Click += new System.EventHandler(this.bestFitMenuItem_Click);
            // 
            // fittoHeightMenuItem
            // 
            this.fittoHeightMenuItem.Name = "fittoHeightMenuItem";
            this.fittoHeightMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fittoHeightMenuItem.Text = "適應高度";
            this.fittoHeightMenuItem.Click += new System.EventHandler(this.fittoHeightMenuItem_Click);
            // 
            // fittoWidthMenuItem
            // 
            this.fittoWidthMenuItem.Name = "fittoWidthMenuItem";
            this.fittoWidthMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fittoWidthMenuItem.Text = "適應寬度";
            this.fittoWidthMenuItem.Click += new System.EventHandler(this.fittoWidthMenuItem_Click);
            // 
            // documentMenuItem
            // 
            this.documentMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstDocMenuItem,
            this.previousDocMenuItem,
            this.nextDocMenuItem,
            this.lastDocMenuItem,
            this.docSplitMenuItem,
            this.gotoDocMenuItem});
            this.documentMenuItem.Name = "documentMenuItem";
            this.documentMenuItem.Size = new System.Drawing.Size(43, 19);
            this.documentMenuItem.Text = "文檔";
            this.documentMenuItem.Visible = false;
            // 
            // firstDocMenuItem
            // 
            this.firstDocMenuItem.Name = "firstDocMenuItem";
            this.firstDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.firstDocMenuItem.Text = "首文檔";
            this.firstDocMenuItem.Click += new System.EventHandler(this.firstDocMenuItem_Click);
            // 
            // previousDocMenuItem
            // 
            this.previousDocMenuItem.Name = "previousDocMenuItem";
            this.previousDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.previousDocMenuItem.Text = "上一文檔";
            this.previousDocMenuItem.Click += new System.EventHandler(this.previousDocMenuItem_Click);
            // 
            // nextDocMenuItem
            // 
            this.nextDocMenuItem.Name = "nextDocMenuItem";
            this.nextDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.nextDocMenuItem.Text = "下一文檔";
            this.nextDocMenuItem.Click += new System.EventHandler(this.nextDocMenuItem_Click);
            // 
            // lastDocMenuItem
            // 
            this.lastDocMenuItem.Name = "lastDocMenuItem";
            this.lastDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.lastDocMenuItem.Text = "最后文檔";
            this.lastDocMenuItem.Click += new System.EventHandler(this.lastDocMenuItem_Click);
            // 
            // docSplitMenuItem
            // 
            this.docSplitMenuItem.Name = "docSplitMenuItem";
            this.docSplitMenuItem.Size = new System.Drawing.Size(149, 6);
            this.docSplitMenuItem.Visible = false;
            // 
            // gotoDocMenuItem
            // 
            this.gotoDocMenuItem.Name = "gotoDocMenuItem";
            this.gotoDocMenuItem.Size = new System.Drawing.Size(152, 22);
            this.gotoDocMenuItem.Text = "定位文檔";
            this.gotoDocMenuItem.Visible = false;
            this.gotoDocMenuItem.Click += new System.EventHandler(this.gotoDocMenuItem_Click);
            // 
            // pageMenuItem
            // 
            this.pageMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstPageMenuItem,
            this.previousPageMenuItem,
            this.nextPageMenuItem,
            this.lastPageMenuItem,
            this.toolStripMenuItem1,
            this.gotoPageMenuItem});
            this.pageMenuItem.Name = "pageMenuItem";
            this.pageMenuItem.Size = new System.Drawing.Size(43, 19);
            this.pageMenuItem.Text = "頁面";
            this.pageMenuItem.Visible = false;
            // 
            // firstPageMenuItem
            // 
            this.firstPageMenuItem.Name = "firstPageMenuItem";
            this.firstPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.firstPageMenuItem.Text = "第一頁";
            this.firstPageMenuItem.Click += new System.EventHandler(this.firstPageMenuItem_Click);
            // 
            // previousPageMenuItem
            // 
            this.previousPageMenuItem.Name = "previousPageMenuItem";
            this.previousPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.previousPageMenuItem.Text = "前一頁";
            this.previousPageMenuItem.Click += new System.EventHandler(this.previousPageMenuItem_Click);
            // 
            // nextPageMenuItem
            // 
            this.nextPageMenuItem.Name = "nextPageMenuItem";
            this.nextPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.nextPageMenuItem.Text = "下一頁";
            this.nextPageMenuItem.Click += new System.EventHandler(this.nextPageMenuItem_Click);
            // 
            // lastPageMenuItem
            // 
            this.lastPageMenuItem.Name = "lastPageMenuItem";
            this.lastPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.lastPageMenuItem.Text = "最后一頁";
            this.lastPageMenuItem.Click += new System.EventHandler(this.lastPageMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // gotoPageMenuItem
            // 
            this.gotoPageMenuItem.Name = "gotoPageMenuItem";
            this.gotoPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.gotoPageMenuItem.Text = "定位頁";
            this.gotoPageMenuItem.Visible = false;
            this.gotoPageMenuItem.Click += new System.EventHandler(this.gotoPageMenuItem_Click);
            // 
            // toolMenuItem
            // 
            this.toolMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertPageMenuItem,
            this.rescanPageMenuItem,
            this.deletePageMenuItem,
            this.toolStripMenuItem2,
            this.rotate90MenuItem,
            this.rotate180MenuItem,
            this.rotate270MenuItem});
            this.toolMenuItem.Name = "toolMenuItem";
            this.toolMenuItem.Size = new System.Drawing.Size(43, 19);
            this.toolMenuItem.Text = "工具";
            this.toolMenuItem.Visible = false;
            // 
            // insertPageMenuItem
            // 
            this.insertPageMenuItem.Name = "insertPageMenuItem";
            this.insertPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.insertPageMenuItem.Text = "插入頁";
            this.insertPageMenuItem.Click += new System.EventHandler(this.insertPageMenuItem_Click);
            // 
            // rescanPageMenuItem
            // 
            this.rescanPageMenuItem.Name = "rescanPageMenuItem";
            this.rescanPageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rescanPageMenuItem.Text = "重掃頁";
            this.rescanPageMenuItem.Click += new System.EventHandler(this.rescanPageMenuItem_Click);
            // 
            // deletePageMenuItem
            // 
            this.deletePageMenuItem.Name = "deletePageMenuItem";
            this.deletePageMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deletePageMenuItem.Text = "刪除頁";
            this.deletePageMenuItem.Click += new System.EventHandler(this.deletePageMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // rotate90MenuItem
            // 
            this.rotate90MenuItem.Name = "rotate90MenuItem";
            this.rotate90MenuItem.Size = new System.Drawing.Size(152, 22);
            this.rotate90MenuItem.Text = "旋轉90度";
            this.rotate90MenuItem.Click += new System.EventHandler(this.rotate90MenuItem_Click);
            // 
            // rotate180MenuItem
            // 
            this.rotate180MenuItem.Name = "rotate180MenuItem";
            this.rotate180MenuItem.Size = new System.Drawing.Size(152, 22);
            this.rotate180MenuItem.Text = "旋轉180度";
            this.rotate180MenuItem.Click += new System.EventHandler(this.rotate180MenuItem_Click);
            // 
            // rotate270MenuItem
            // 
            this.rotate270MenuItem.Name = "rotate270MenuItem";
            this.rotate270MenuItem.Size = new System.Drawing.Size(152, 22);
            this.rotate270MenuItem.Text = "旋轉270度";
            this.rotate270MenuItem.Click += new System.EventHandler(this.rotate270MenuItem_Click);
            // 
            // settingMenuItem
            // 
            this.settingMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lanMenuItem,
            this.folderScanMenuItem,
            this.defaultScanMenuItem,
            this.orgProblemSetMenuItem,
            this.scanSelecterMenuItem,
            this.scanSettingMenuItem,
            this.initScanMenuItem,
            this.systemRegMenuItem});
            this.settingMenuItem.Name = "settingMenuItem";
            this.settingMenuItem.Size = new System.Drawing.Size(43, 19);
            this.settingMenuItem.Text = "設置";
            this.settingMenuItem.Visible = false;
            this.settingMenuItem.Click += new System.EventHandler(this.settingMenuItem_Click);
            // 
            // lanMenuItem
            // 
            this.lanMenuItem.Name = "lanMenuItem";
            this.lanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.lanMenuItem.Text = "語言";
            this.lanMenuItem.Click += new System.EventHandler(this.lanMenuItem_Click);
            // 
            // folderScanMenuItem
            // 
            this.folderScanMenuItem.Name = "folderScanMenuItem";
            this.folderScanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.folderScanMenuItem.Text = "系统参数设置";
            this.folderScanMenuItem.Click += new System.EventHandler(this.folderScanMenuItem_Click);
            // 
            // defaultScanMenuItem
            // 
            this.defaultScanMenuItem.Name = "defaultScanMenuItem";
            this.defaultScanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.defaultScanMenuItem.Text = "默认值设置";
            this.defaultScanMenuItem.Click += new System.EventHandler(this.defaultScanMenuItem_Click);
            // 
            // orgProblemSetMenuItem
            // 
            this.orgProblemSetMenuItem.Name = "orgProblemSetMenuItem";
            this.orgProblemSetMenuItem.Size = new System.Drawing.Size(152, 22);
            this.orgProblemSetMenuItem.Text = "机构问题设置";
            this.orgProblemSetMenuItem.Click += new System.EventHandler(this.orgProblemSetMenuItem_Click);
            // 
            // scanSelecterMenuItem
            // 
            this.scanSelecterMenuItem.Name = "scanSelecterMenuItem";
            this.scanSelecterMenuItem.Size = new System.Drawing.Size(152, 22);
            this.scanSelecterMenuItem.Text = "扫描仪设定";
            this.scanSelecterMenuItem.Click += new System.EventHandler(this.scanSelecterMenuItem_Click);
            // 
            // scanSettingMenuItem
            // 
            this.scanSettingMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advanceScanMenuItem,
            this.normalScanMenuItem});
            this.scanSettingMenuItem.Name = "scanSettingMenuItem";
            this.scanSettingMenuItem.Size = new System.Drawing.Size(152, 22);
            this.scanSettingMenuItem.Text = "掃描模式設置";
            this.scanSettingMenuItem.Click += new System.EventHandler(this.scanSettingMenuItem_Click);
            // 
            // advanceScanMenuItem
            // 
            this.advanceScanMenuItem.Checked = true;
            this.advanceScanMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.advanceScanMenuItem.Name = "advanceScanMenuItem";
            this.advanceScanMenuItem.Size = new System.Drawing.Size(122, 22);
            this.advanceScanMenuItem.Text = "高级扫描";
            this.advanceScanMenuItem.Click += new System.EventHandler(this.advanceScanMenuItem_Click);
            // 
            // normalScanMenuItem
            // 
            this.normalScanMenuItem.Name = "normalScanMenuItem";
            this.normalScanMenuItem.Size = new System.Drawing.Size(122, 22);
            this.normalScanMenuItem.Text = "简易扫描";
            this.normalScanMenuItem.Click += new System.EventHandler(this.normalScanMenuItem_Click);
            // 
            // initScanMenuItem
            // 
            this.initScanMenuItem.Name = "initScanMenuItem";
            this.initScanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.initScanMenuItem.Text = "系統初始化";
            this.initScanMenuItem.ToolTipText = "系统初始化";
            this.initScanMenuItem.Click += new System.EventHandler(this.initScanMenuItem_Click);
            // 
            // systemRegMenuItem
            // 
            this.systemRegMenuItem.Name = "systemRegMenuItem";
            this.systemRegMenuItem.Size = new System.Drawing.Size(152, 22);
            this.systemRegMenuItem.Text = "系统注册";
            this.systemRegMenuItem.Click += new System.EventHandler(this.systemRegMenuItem_Click);
            // 
            // lanSetMenuItem
            // 
            this.lanSetMenuItem.Name = "lanSetMenuItem";
            this.lanSetMenuItem.Size = new System.Drawing.Size(43, 19);
            this.lanSetMenuItem.Text = "語言";
            this.lanSetMenuItem.Click += new System.EventHandler(this.lanSetMenuItem_Click);
            // 
            // helperMenuItem
            // 
            this.helperMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem,
            this.contractMenuItem});
            this.helperMenuItem.Name = "helperMenuItem";
            this.helperMenuItem.Size = new System.Drawing.Size(43, 19);
            this.helperMenuItem.Text = "幫助";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutMenuItem.Text = "操作说明";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // contractMenuItem
            // 
            this.contractMenuItem.Name = "contractMenuItem";
            this.contractMenuItem.Size = new System.Drawing.Size(152, 22);
            this.contractMenuItem.Text = "联系我们";
            this.contractMenuItem.Click += new System.EventHandler(this.contractMenuItem_Click);
            // 
            // fileTypeMenuItem
            // 
            this.fileTypeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importTypeMenuItem,
            this.editTypeMenuItem,
            this.saveTypeMenuItem,
            this.exportTypeMenuItem,
            this.exitSystemMenuItem});
            this.fileTypeMenuItem.Name = "fileTypeMenuItem";
            this.fileTypeMenuItem.Size = new System.Drawing.Size(67, 19);
            this.fileTypeMenuItem.Text = "文件类型";
            // 
            // importTypeMenuItem
            // 
            this.importTypeMenuItem.Name = "importTypeMenuItem";
            this.importTypeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.importTypeMenuItem.Text = "导入文件类型";
            // 
            // editTypeMenuItem
            // 
            this.editTypeMenuItem.Name = "editTypeMenuItem";
            this.editTypeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.editTypeMenuItem.Text = "编辑";
            // 
            // saveTypeMenuItem
            // 
            this.saveTypeMenuItem.Name = "saveTypeMenuItem";
            this.saveTypeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveTypeMenuItem.Text = "保存";
            // 
            // exportTypeMenuItem
            // 
            this.exportTypeMenuItem.Name = "exportTypeMenuItem";
            this.exportTypeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportTypeMenuItem.Text = "导出文件类型";
            // 
            // exitSystemMenuItem
            // 
            this.exitSystemMenuItem.Name = "exitSystemMenuItem";
            this.exitSystemMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitSystemMenuItem.Text = "退出";
            // 
            // AdminMenuUserCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainMenu);
            this.Name = "AdminMenuUserCtrl";
            this.Size = new System.Drawing.Size(783, 23);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSplit1MenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSplit2MenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firstDocMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousDocMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextDocMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastDocMenuItem;
        private System.Windows.Forms.ToolStripSeparator docSplitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gotoDocMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onemodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twomodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fourmodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eightmodeMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSplit1MenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomtoselectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem magnifierMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hanpanMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSplit2MenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSplit3MenuItem;
        private System.Windows.Forms.ToolStripMenuItem bestFitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fittoHeightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fittoWidthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firstPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastPageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem gotoPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rescanPageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem rotate90MenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotate180MenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotate270MenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanSettingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helperMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem initScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearDocMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lanSetMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contractMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanSelecterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemRegMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orgProblemSetMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advanceScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalScanMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileTypeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importTypeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTypeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveTypeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTypeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitSystemMenuItem;
    }
}
