/*
 * Turns clicks on a menu strip into requests raised through MenuItemClickEvent, each carrying one
 * MenuOPTypeEnum value; the subscriber does the actual work, and a click with no subscriber does
 * nothing. Init and InitEx read flags from an IndustryConfigDAL and use them to show or hide items
 * and to set which scan-mode item is checked. ShowCaption runs InitEx again and then fills item
 * texts from UIReadIO.ReadValue lookups, keeping the designer text for some items when the lookup
 * comes back empty. The two scan-mode handlers are the only ones that change state themselves:
 * they flip the check marks and write the choice back through the same IndustryConfigDAL before
 * raising their event.
 */
using System;
using System.Windows.Forms;
using PrisaTix.SystemFunctionLib;
using PrisaTix.UIXMlLib;
using PrisaTix.ExternalIndustryLib;


namespace PrisaTix.AdminMenuCtrl
{
    public partial class AdminMenuUserCtrl : UserControl
    {
        //事件申明
        public event UserMenuOPEventHanlder MenuItemClickEvent;

        /// <summary>
        /// Created with the control, so InitEx and the scan-mode handlers have an instance even if
        /// Init is never called or is given null. Init replaces it only with a non-null argument,
        /// and both ReadConfig and WriteNormalScan go through this same instance.
        /// </summary>
        IndustryConfigDAL industryConfigDAL = new IndustryConfigDAL();

        /// <summary>
        /// Builds only the designer controls; configuration-driven visibility and localized
        /// captions are not applied until Init or ShowCaption runs.
        /// </summary>
        public AdminMenuUserCtrl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Raises the same value as scanSelecterMenuItem_Click, so a subscriber cannot tell these
        /// two items apart; this item starts hidden in the designer and nothing in this class shows
        /// it.
        /// </summary>
        private void selectScanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.下拉选择扫描仪);
            }
        }

        /// <summary>
        /// Empty, so clicking the parent item only opens its drop-down; the mode choice is handled
        /// by advanceScanMenuItem_Click and normalScanMenuItem_Click.
        /// </summary>
        private void scanSettingMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitEx decides whether this item is visible: it is shown only when IsAMSScan is false.
        /// </summary>
        private void initScanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.采集系统初始化);
            }
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.操作说明);
            }
        }

        /// <summary>
        /// Raises 清空批次 and does not touch any document state itself; the subscriber decides what
        /// clearing means.
        /// </summary>
        private void clearDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.清空批次);
            }
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.删除图像);
            }
        }

        private void newMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.新建);
            }
        }

        private void scanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.扫描);
            }
        }

        /// <summary>
        /// The stop item starts hidden in the designer, and nothing in this class makes it visible.
        /// </summary>
        private void stopMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.扫描中止);
            }
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.保存);
            }

        }

        /// <summary>
        /// Only reports the request; closing the control or the application is left to whatever
        /// handles 退出.
        /// </summary>
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.退出);
            }

        }

        private void firstDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.文档首);
            }
        }

        private void previousDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.文档前);
            }
        }

        private void nextDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.文档后);
            }
        }

        private void lastDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.文档末);
            }
        }

        /// <summary>
        /// gotoDocMenuItem and its separator start hidden in the designer, so this handler fires
        /// only if something outside this class shows the item.
        /// </summary>
        private void gotoDocMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.文档定位);
            }
        }

        private void firstPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面首);
            }
        }

        private void previousPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面前);
            }
        }

        private void nextPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面后);
            }
        }

        private void lastPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面末);
            }
        }

        /// <summary>
        /// Like gotoDocMenuItem, gotoPageMenuItem starts hidden in the designer.
        /// </summary>
        private void gotoPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面定位);
            }
        }

        private void insertPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面插入);
            }
        }

        private void onemodeMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.单页显示);
            }
        }

        private void twomodeMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.双页显示);
            }
        }

        private void fourmodeMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.四页显示);
            }
        }

        private void eightmodeMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.八页显示);
            }
        }

        private void zoomtoselectMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.放大选择区);
            }
        }

        private void magnifierMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.放大镜);
            }
        }

        /// <summary>
        /// Raises 复原; the item is named hanpanMenuItem, but the value sent is the one shown here.
        /// </summary>
        private void hanpanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.复原);
            }
        }

        private void zoomInMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.放大);
            }
        }

        private void zoomOutMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.缩小);
            }
        }

        private void bestFitMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.最佳大小);
            }
        }

        private void saveAllMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.保存所有);
            }
        }

        private void fittoHeightMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.适应高度);
            }
        }

        private void fittoWidthMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.适应宽度);
            }
        }

        private void rescanPageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.页面重扫);
            }
        }

        private void deletePageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.删除页面);
            }
        }


        /// <summary>
        /// The three rotate handlers differ only in the enum value they pass; the angle itself is
        /// never passed as a number.
        /// </summary>
        private void rotate90MenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.旋转页面90度);
            }
        }

        private void rotate180MenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.旋转页面180度);
            }
        }

        private void rotate270MenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.旋转页面270度);
            }
        }

        /// <summary>
        /// Sends the same 语言 value as lanMenuItem_Click. InitEx hides lanSetMenuItem every time it
        /// runs, so after Init or ShowCaption this top-level item is no longer reachable.
        /// </summary>
        private void lanSetMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.语言);
            }
        }

        /// <summary>
        /// Empty: clicking the settings header raises nothing and only opens its drop-down.
        /// </summary>
        private void settingMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same enum value as selectScanMenuItem_Click. Its caption is replaced in ShowCaption only
        /// when the lookup returns text.
        /// </summary>
        private void scanSelecterMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.下拉选择扫描仪);
            }
        }

        private void orgProblemSetMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.机构问题设置);
            }
        }

        private void contractMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.联系我们);
            }
        }

        private void folderScanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.系统参数设置);
            }
        }

        private void defaultScanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.默认值设置);
            }
        }

        private void systemRegMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.系统注册);
            }
        }

        /// <summary>
        /// A null argument keeps the current instance rather than clearing it. InitEx runs in
        /// either case, so calling Init always rereads the configuration.
        /// </summary>
        public void Init(IndustryConfigDAL industryConfigDAL)
        {
            if (industryConfigDAL != null)
            {
                this.industryConfigDAL = industryConfigDAL;
            }

            // Runs after the field is replaced, so the flags are read from the instance the caller
            // supplied.
            this.InitEx();
        }

        private void InitEx()
        {
            // Makes sure ReadConfig below always has an instance to call.
            if (this.industryConfigDAL == null)
            {
                this.industryConfigDAL = new IndustryConfigDAL();
            }

            // Rereads on every call, so both Init and ShowCaption apply the current stored flags
            // rather than cached ones.
            this.industryConfigDAL.ReadConfig();

            //多语言
            if (!this.industryConfigDAL.SupportMulLan)
            {
                // Hiding is one-way: nothing here sets lanMenuItem visible again. If SupportMulLan
                // later becomes true, a second InitEx call still leaves the item hidden.
                this.lanMenuItem.Visible = false;
            }
            // Hidden regardless of configuration, so language requests can only come through
            // lanMenuItem under the settings menu.
            this.lanSetMenuItem.Visible = false;

            //保存操作
            if (!this.industryConfigDAL.SaveAll)
            {
                // As with the language item, the save items are only ever hidden here and never
                // shown again by a later InitEx call.
                this.saveAllMenuItem.Visible = false;
            }
            if (!this.industryConfigDAL.SaveOne)
            {
                this.saveMenuItem.Visible = false;
            }

            // The separator is hidden only when both save items are gone. For example, with
            // SaveAll false and SaveOne true, saveMenuItem stays visible and the separator above
            // it remains.
            if (!this.industryConfigDAL.SaveAll && !this.industryConfigDAL.SaveOne)
            {
                this.fileSplit1MenuItem.Visible = false;
            }

            // Unlike the save items, these four are set both ways. Each InitEx call therefore
            // fully follows IsAMSScan: true shows the folder, default and org-problem settings and
            // hides initialization; false does the reverse.
            if (this.industryConfigDAL.IsAMSScan)
            {
                this.folderScanMenuItem.Visible = true;
                this.defaultScanMenuItem.Visible = true;
                this.initScanMenuItem.Visible = false;
                this.orgProblemSetMenuItem.Visible = true;
            }
            else
            {
                this.orgProblemSetMenuItem.Visible = false;
                this.folderScanMenuItem.Visible = false;
                this.defaultScanMenuItem.Visible = false;

                this.initScanMenuItem.Visible = true;
            }

            // Keeps exactly one scan-mode item checked, matching the stored NormalScan flag. The
            // designer default (advanced checked) is overwritten here.
            if (this.industryConfigDAL.NormalScan)
            {
                this.advanceScanMenuItem.Checked = false;
                this.normalScanMenuItem.Checked = true;
            }
            else
            {
                this.advanceScanMenuItem.Checked = true;
                this.normalScanMenuItem.Checked = false;
            }

        }


        /// <summary>
        /// Empty; key presses on the strip get no special handling here.
        /// </summary>
        private void mainMenu_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Same 语言 value as lanSetMenuItem_Click; this item is hidden when SupportMulLan is false.
        /// </summary>
        private void lanMenuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.语言);
            }
        }

        /// <summary>
        /// The designer does not set CheckOnClick, so both check marks are set by hand to keep the
        /// pair mutually exclusive. The order matters: the in-memory flag and the stored value "0"
        /// are updated before the event fires, so a subscriber that reads configuration sees the
        /// new mode.
        /// </summary>
        private void advanceScanMenuItem_Click(object sender, EventArgs e)
        {

            this.advanceScanMenuItem.Checked = true;
            this.normalScanMenuItem.Checked = false;
            // Assigned separately from WriteNormalScan below so that later InitEx calls on this
            // instance agree with what was just written.
            this.industryConfigDAL.NormalScan = false;
            this.industryConfigDAL.WriteNormalScan("0");
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.高级扫描模式);
            }
        }

        /// <summary>
        /// Mirror of advanceScanMenuItem_Click: checks this item, stores "1" and sets NormalScan
        /// true before raising 普通扫描模式. Clicking the already-checked item still rewrites the value
        /// and raises the event.
        /// </summary>
        private void normalScanMenuItem_Click(object sender, EventArgs e)
        {
            this.advanceScanMenuItem.Checked = false;
            this.normalScanMenuItem.Checked = true;
            this.industryConfigDAL.NormalScan = true;
            this.industryConfigDAL.WriteNormalScan("1");
            if (this.MenuItemClickEvent != null)
            {
                this.MenuItemClickEvent(MenuOPTypeEnum.普通扫描模式);
            }
        }


        /// <summary>
        /// Calls InitEx first, so visibility and check marks are refreshed from configuration
        /// before any text changes. Items with no lookup here, such as folderScanMenuItem,
        /// defaultScanMenuItem, orgProblemSetMenuItem and the file-type menu, keep their designer
        /// text.
        /// </summary>
        public void ShowCaption()
        {
            this.InitEx();

            // Holds the result of each of the four lookups below that are checked for empty before
            // use.
            string resultStr = "";

            //高级扫描
            this.advanceScanMenuItem.Text = UIReadIO.ReadValue("00001_00351");
            //简易扫描
            this.normalScanMenuItem.Text = UIReadIO.ReadValue("00001_00350");
            
            
            //文件
            this.fileMenuItem.Text = UIReadIO.ReadValue("CORE_000101");
            
            //新建
            this.newMenuItem.Text = UIReadIO.ReadValue("CORE_000102");
            //扫描
            this.scanMenuItem.Text = UIReadIO.ReadValue("CORE_000103");
            //停止
            this.stopMenuItem.Text = UIReadIO.ReadValue("CORE_000104");
            //删除
            this.deleteMenuItem.Text = UIReadIO.ReadValue("CORE_000105");
            //清除
            this.clearDocMenuItem.Text = UIReadIO.ReadValue("CORE_000106");
            //保存
            this.saveMenuItem.Text = UIReadIO.ReadValue("CORE_000107");
            //选择扫描仪
            this.selectScanMenuItem.Text = UIReadIO.ReadValue("CORE_000108");
            //退出
            this.exitMenuItem.Text = UIReadIO.ReadValue("CORE_000109");
            
            //视图
            this.viewMenuItem.Text = UIReadIO.ReadValue("CORE_000110");
            //一页
            this.onemodeMenuItem.Text = UIReadIO.ReadValue("00001_00195");
            //二页
            this.twomodeMenuItem.Text = UIReadIO.ReadValue("00001_00196");
            //四页
            this.fourmodeMenuItem.Text = UIReadIO.ReadValue("00001_00197");
            //八页
            this.eightmodeMenuItem.Text = UIReadIO.ReadValue("00001_00198");
            //放大区域
            this.zoomtoselectMenuItem.Text = UIReadIO.ReadValue("00001_00201");
            //放大镜
            this.magnifierMenuItem.Text = UIReadIO.ReadValue("00001_00203");
            //复原
            this.hanpanMenuItem.Text = UIReadIO.ReadValue("00001_00204");
            //放大
            this.zoomInMenuItem.Text = UIReadIO.ReadValue("00001_00199");
            //缩小
            this.zoomOutMenuItem.Text = UIReadIO.ReadValue("00001_00200");
            //最佳大小
            this.bestFitMenuItem.Text = UIReadIO.ReadValue("00001_00207");
            //适应高度
            this.fittoHeightMenuItem.Text = UIReadIO.ReadValue("00001_00205");
            //适应宽度
            this.fittoWidthMenuItem.Text = UIReadIO.ReadValue("00001_00206");

            
            //文档
            this.documentMenuItem.Text = UIReadIO.ReadValue("CORE_000123");
            //首文档
            this.firstDocMenuItem.Text = UIReadIO.ReadValue("CORE_000124");
            //上一文档
            this.previousDocMenuItem.Text = UIReadIO.ReadValue("CORE_000125");
            //下一文档
            this.nextDocMenuItem.Text = UIReadIO.ReadValue("CORE_000126");
            //最后文档
            this.lastDocMenuItem.Text = UIReadIO.ReadValue("CORE_000127");
            //定位文档
            this.gotoDocMenuItem.Text = UIReadIO.ReadValue("CORE_000128");
            
            //页面
            this.pageMenuItem.Text = UIReadIO.ReadValue("CORE_000129");
            //第一页
            this.firstPageMenuItem.Text = UIReadIO.ReadValue("CORE_000130");
            //前一页
            this.previousPageMenuItem.Text = UIReadIO.ReadValue("CORE_000131");
            //下一页
            this.nextPageMenuItem.Text = UIReadIO.ReadValue("CORE_000132");
            //最后一页
            this.lastPageMenuItem.Text = UIReadIO.ReadValue("CORE_000133");
            //定位页
            this.gotoPageMenuItem.Text = UIReadIO.ReadValue("CORE_000134");
            
            
            //工具
            this.toolMenuItem.Text = UIReadIO.ReadValue("CORE_000135");
            //插入页
            this.insertPageMenuItem.Text = UIReadIO.ReadValue("CORE_000136");
            //重扫页
            this.rescanPageMenuItem.Text = UIReadIO.ReadValue("CORE_000137");
            //删除页
            this.deletePageMenuItem.Text = UIReadIO.ReadValue("CORE_000138");
            //旋转90度
            this.rotate90MenuItem.Text = UIReadIO.ReadValue("CORE_000139");
            //旋转180度
            this.rotate180MenuItem.Text = UIReadIO.ReadValue("CORE_000140");
            //旋转270度
            this.rotate270MenuItem.Text = UIReadIO.ReadValue("CORE_000141");
            
            
            //设置
            this.settingMenuItem.Text = UIReadIO.ReadValue("CORE_000142");
            //扫描模式设置
            this.scanSettingMenuItem.Text = UIReadIO.ReadValue("CORE_000143");
            //系統初始化
            this.initScanMenuItem.Text = UIReadIO.ReadValue("CORE_000144");
            
            //帮助
            this.helperMenuItem.Text = UIReadIO.ReadValue("CORE_000145");
            //操作说明
            this.aboutMenuItem.Text = UIReadIO.ReadValue("CORE_000146");
            
            //語言
            this.lanSetMenuItem.Text = UIReadIO.ReadValue("CORE_000150");
            // Both language items read the same key, so they always show the same caption.
            this.lanMenuItem.Text = UIReadIO.ReadValue("CORE_000150");

            // Unlike the direct assignments above, which take whatever ReadValue returns, these
            // four captions change only when the lookup gives non-empty text. For example, if
            // "CORE_000729" returns an empty string, the item keeps its designer text 联系我们.
            resultStr = UIReadIO.ReadValue("CORE_000729");
            if (resultStr != null && resultStr.Length > 0)
            {
                this.contractMenuItem.Text = resultStr;
            }
            // saveAllMenuItem gets its caption here even when InitEx has hidden it, so its text is
            // ready if it is shown.
            resultStr = UIReadIO.ReadValue("00008_00003");
            if (resultStr != null && resultStr.Length > 0)
            {
                this.saveAllMenuItem.Text = resultStr;
            }
            //选择扫描仪
            resultStr = UIReadIO.ReadValue("20001_00033");
            // Only scanSelecterMenuItem gets this caption; selectScanMenuItem, which raises the
            // same event, takes its text from "CORE_000108" above.
            if (resultStr != null && resultStr.Length > 0)
            {
                this.scanSelecterMenuItem.Text = resultStr;
            }
            //系统注册
            resultStr = UIReadIO.ReadValue("CORE_000730");
            // Same empty-check rule as the other guarded captions; on an empty result the
            // registration item keeps 系统注册.
            if (resultStr != null && resultStr.Length > 0)
            {
                this.systemRegMenuItem.Text = resultStr;
            }
        }
    }
}
