/*
 * Checks the admin menu control against stored configuration. MenuOn writes settings into an app
 * folder through AppFolder and builds a fresh menu initialised from them, so each menu sees the
 * settings written just before it. Item reaches one of the menu's items by its field name. The
 * tests click items and check the raised command codes, the saved scan mode, which items are
 * available and which captions each language gives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PrisaTix.AdminMenuCtrl;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemFunctionLib;
using Xunit;

namespace Tests
{
    public class AdminMenuTests
    {
        private static AdminMenuUserCtrl MenuOn(string app, params string[] config)
        {
            // Configure runs before the menu is created so that Init reads the new settings.
            AppFolder.Configure(app, config);
            AdminMenuUserCtrl menu = new AdminMenuUserCtrl();
            menu.Init(new IndustryConfigDAL());
            return menu;
        }

        private static ToolStripItem Item(AdminMenuUserCtrl menu, string name)
        {
            return AppFolder.Field<ToolStripItem>(menu, name);
        }

        [Fact]
        public void SimpleScanItemStoresNormalScanAndRaisesItsCode()
        {
            AdminMenuUserCtrl menu = MenuOn(AppFolder.Create());
            List<MenuOPTypeEnum> raised = new List<MenuOPTypeEnum>();
            menu.MenuItemClickEvent += raised.Add;

            Item(menu, "normalScanMenuItem").PerformClick();

            // Clicking saves the mode, so a configuration read back from the folder sees it.
            IndustryConfigDAL config = AppFolder.Stored();
            Assert.True(config.NormalScan);
            Assert.Equal(MenuOPTypeEnum.普通扫描模式, Assert.Single(raised));
            Assert.True(((ToolStripMenuItem)Item(menu, "normalScanMenuItem")).Checked);

            Item(menu, "advanceScanMenuItem").PerformClick();
            // The same configuration object is reloaded to see the second click's change.
            config.ReadConfig();
            Assert.False(config.NormalScan);
            Assert.Equal(MenuOPTypeEnum.高级扫描模式, raised[1]);
            // The two scan mode items act as a pair: choosing one unchecks the other.
            Assert.False(((ToolStripMenuItem)Item(menu, "normalScanMenuItem")).Checked);
        }

        [Fact]
        public void EachItemRaisesItsCommandCode()
        {
            AdminMenuUserCtrl menu = MenuOn(AppFolder.Create());
            List<MenuOPTypeEnum> raised = new List<MenuOPTypeEnum>();
            menu.MenuItemClickEvent += raised.Add;
            // Holds pairs of item field name and command name, separated by spaces. Enum.Parse
            // turns the name after = into the expected value. Two items may raise the same
            // command, as lanSetMenuItem and lanMenuItem do.
            string table = "initScanMenuItem=采集系统初始化 aboutMenuItem=操作说明 clearDocMenuItem=清空批次 deleteMenuItem=删除图像 "
                + "newMenuItem=新建 scanMenuItem=扫描 stopMenuItem=扫描中止 saveMenuItem=保存 exitMenuItem=退出 firstDocMenuItem=文档首 "
                + "previousDocMenuItem=文档前 nextDocMenuItem=文档后 lastDocMenuItem=文档末 gotoDocMenuItem=文档定位 firstPageMenuItem=页面首 "
                + "previousPageMenuItem=页面前 nextPageMenuItem=页面后 lastPageMenuItem=页面末 gotoPageMenuItem=页面定位 "
                + "insertPageMenuItem=页面插入 onemodeMenuItem=单页显示 twomodeMenuItem=双页显示 fourmodeMenuItem=四页显示 "
                + "eightmodeMenuItem=八页显示 zoomtoselectMenuItem=放大选择区 magnifierMenuItem=放大镜 hanpanMenuItem=复原 zoomInMenuItem=放大 "
                + "zoomOutMenuItem=缩小 bestFitMenuItem=最佳大小 saveAllMenuItem=保存所有 fittoHeightMenuItem=适应高度 "
                + "fittoWidthMenuItem=适应宽度 rescanPageMenuItem=页面重扫 deletePageMenuItem=删除页面 rotate90MenuItem=旋转页面90度 "
                + "rotate180MenuItem=旋转页面180度 rotate270MenuItem=旋转页面270度 lanSetMenuItem=语言 lanMenuItem=语言 "
                + "scanSelecterMenuItem=下拉选择扫描仪 selectScanMenuItem=下拉选择扫描仪 orgProblemSetMenuItem=机构问题设置 "
                + "contractMenuItem=联系我们 folderScanMenuItem=系统参数设置 defaultScanMenuItem=默认值设置 systemRegMenuItem=系统注册";
            foreach (string pair in table.Split(' '))
            {
                raised.Clear();
                Item(menu, pair.Split('=')[0]).PerformClick();
                // Assert.Single also checks that one click raises exactly one event.
                Assert.Equal(Enum.Parse(typeof(MenuOPTypeEnum), pair.Split('=')[1]), Assert.Single(raised));
            }
            raised.Clear();
            Item(menu, "scanSettingMenuItem").PerformClick();
            // scanSettingMenuItem raises no command at all.
            Assert.Empty(raised);
        }

        [Fact]
        public void InitShowsTheItemsTheConfigurationAllows()
        {
            string app = AppFolder.Create();
            AdminMenuUserCtrl all = MenuOn(app, "SupportMulLan=1", "SaveAll=1", "SaveOne=1", "IsAMSScan=1", "NormalScan=1");
            // Available is checked rather than Visible, because Visible reads false while the menu
            // is not on screen, whereas Available gives the item's own setting.
            Assert.True(Item(all, "lanMenuItem").Available);
            Assert.False(Item(all, "lanSetMenuItem").Available);
            Assert.True(Item(all, "saveAllMenuItem").Available && Item(all, "saveMenuItem").Available && Item(all, "fileSplit1MenuItem").Available);
            Assert.True(Item(all, "folderScanMenuItem").Available && Item(all, "defaultScanMenuItem").Available && Item(all, "orgProblemSetMenuItem").Available);
            Assert.False(Item(all, "initScanMenuItem").Available);
            Assert.True(((ToolStripMenuItem)Item(all, "normalScanMenuItem")).Checked);
            Assert.False(((ToolStripMenuItem)Item(all, "advanceScanMenuItem")).Checked);

            // SaveOne is not in this list, yet the save item and its separator are still expected.
            AdminMenuUserCtrl saveOne = MenuOn(app, "SupportMulLan=0", "SaveAll=0", "IsAMSScan=0", "NormalScan=0");
            Assert.False(Item(saveOne, "lanMenuItem").Available);
            Assert.False(Item(saveOne, "saveAllMenuItem").Available);
            Assert.True(Item(saveOne, "saveMenuItem").Available && Item(saveOne, "fileSplit1MenuItem").Available);
            Assert.False(Item(saveOne, "folderScanMenuItem").Available || Item(saveOne, "defaultScanMenuItem").Available || Item(saveOne, "orgProblemSetMenuItem").Available);
            Assert.True(Item(saveOne, "initScanMenuItem").Available);
            Assert.True(((ToolStripMenuItem)Item(saveOne, "advanceScanMenuItem")).Checked);
            Assert.False(((ToolStripMenuItem)Item(saveOne, "normalScanMenuItem")).Checked);

            // Setting SaveOne to 0 alone hides both the save item and its separator.
            AdminMenuUserCtrl none = MenuOn(app, "SaveOne=0");
            Assert.False(Item(none, "saveMenuItem").Available || Item(none, "fileSplit1MenuItem").Available);
        }

        [Fact]
        public void ShowCaptionReadsTheConfiguredLanguage()
        {
            string app = AppFolder.Create();
            AdminMenuUserCtrl menu = MenuOn(app, "Language=English");
            // Captions are read when ShowCaption runs, not at Init, so the same menu changes
            // language once reconfigured.
            menu.ShowCaption();
            Assert.Equal("File", Item(menu, "fileMenuItem").Text);
            Assert.Equal("Simple scan", Item(menu, "normalScanMenuItem").Text);
            Assert.Equal("Contact us", Item(menu, "contractMenuItem").Text);

            AppFolder.Configure(app, "Language=Chinese");
            menu.ShowCaption();
            Assert.Equal("文件", Item(menu, "fileMenuItem").Text);
            Assert.Equal("联系我们", Item(menu, "contractMenuItem").Text);
        }

        [Fact]
        public void ItemsKeepTheirDesignerCaptionWhenTheLanguageLacksTheKey()
        {
            string app = AppFolder.Create();
            // Writes a language file with a single key into the folder's Language directory, and
            // the test ties that key to fileMenuItem.
            File.WriteAllText(Path.Combine(app, "Language", "Bare.xml"), "<Language><Item key=\"CORE_000101\">F</Item></Language>");
            AdminMenuUserCtrl menu = MenuOn(app, "Language=Bare");
            menu.ShowCaption();
            Assert.Equal("F", Item(menu, "fileMenuItem").Text);
            // newMenuItem is expected to end with no text, while the items checked below keep
            // their designer captions.
            Assert.Null(Item(menu, "newMenuItem").Text);
            Assert.Equal("联系我们", Item(menu, "contractMenuItem").Text);
            Assert.Equal("保存所有", Item(menu, "saveAllMenuItem").Text);
            Assert.Equal("扫描仪设定", Item(menu, "scanSelecterMenuItem").Text);
            Assert.Equal("系统注册", Item(menu, "systemRegMenuItem").Text);
        }
    }
}
