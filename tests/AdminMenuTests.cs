using System.Collections.Generic;
using System.Windows.Forms;
using PrisaTix.AdminMenuCtrl;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.SystemFunctionLib;
using Xunit;

namespace Tests
{
    public class AdminMenuTests
    {
        [Fact]
        public void SimpleScanItemStoresNormalScanAndRaisesItsCode()
        {
            AppFolder.Create();
            AdminMenuUserCtrl menu = new AdminMenuUserCtrl();
            menu.Init(null);
            List<MenuOPTypeEnum> raised = new List<MenuOPTypeEnum>();
            menu.MenuItemClickEvent += raised.Add;

            AppFolder.Field<ToolStripMenuItem>(menu, "normalScanMenuItem").PerformClick();

            IndustryConfigDAL config = new IndustryConfigDAL();
            config.ReadConfig();
            Assert.True(config.NormalScan);
            Assert.Equal(MenuOPTypeEnum.普通扫描模式, Assert.Single(raised));
        }
    }
}
