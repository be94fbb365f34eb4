/*
 * Holds the admin sign-in and the admin window. SystemLoginFrm posts the user name and password to
 * the configured LoginURL. Any reply that raises no WebException counts as a good login: it opens
 * Mainfrm modally and, once that closes, ends the login dialog with OK. Mainfrm hosts the admin
 * menu and acts only on its about and language commands.
 */
using System.Collections.Specialized;
using System.Net;
using System.Windows.Forms;
using PrisaTix.AdminMenuCtrl;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.ScanUISICtrlLib;
using PrisaTix.SystemFunctionLib;
using PrisaTix.ToolBarCtrl;

namespace PrisaTix.SystemAdminUserCtrl
{
    /// <summary>Signs in at the configured login URL; a good login opens the system admin window.</summary>
    public class SystemLoginFrm : Form
    {
        private readonly TextBox user = new TextBox { Name = "user", Width = 200 };
        private readonly TextBox password = new TextBox { Name = "password", Width = 200, UseSystemPasswordChar = true };
        private readonly Label status = new Label { Name = "status", AutoSize = true };

        public SystemLoginFrm()
        {
            Text = Caption.Of("Login");
            Button login = new Button { Name = "login", Text = Caption.Of("Login"), AutoSize = true };
            login.Click += (sender, e) => Login();
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { new Label { Text = Caption.Of("LoginUser") }, user, new Label { Text = Caption.Of("LoginPassword") }, password, login, status });
            Controls.Add(panel);
            // Enter in either box clicks the login button.
            AcceptButton = login;
        }

        private void Login()
        {
            IndustryConfigDAL industryConfigDAL = new IndustryConfigDAL();
            industryConfigDAL.ReadConfig();
            try
            {
                using (WebClient client = new WebClient())
                {
                    // UploadValues sends the two fields as a form-encoded POST; only whether it
                    // throws decides the login.
                    client.UploadValues(industryConfigDAL.LoginURL, new NameValueCollection { { "user", user.Text }, { "password", password.Text } });
                }
            }
            catch (WebException)
            {
                // WebClient throws WebException for a failed connection or an error status, so the
                // form stays open with the failure text and the user can try again.
                status.Text = Caption.Of("LoginFailed");
                return;
            }
            using (Mainfrm mainfrm = new Mainfrm())
            {
                mainfrm.ShowDialog();
            }
            // Set only after the admin window closes, so the login dialog ends after the admin
            // session.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The system admin window: the admin menu, with its about and language commands.</summary>
    public class Mainfrm : Form
    {
        private readonly AdminMenuUserCtrl adminMenu = new AdminMenuUserCtrl { Dock = DockStyle.Top, Height = 28 };

        public Mainfrm()
        {
            Text = Caption.Of("eMenuOPSystemSetting");
            ClientSize = new System.Drawing.Size(640, 300);
            // ShowCaption must follow Init, and it is called again after a language change to load
            // the new captions.
            adminMenu.Init(new IndustryConfigDAL());
            adminMenu.ShowCaption();
            // The designer leaves the drop-down menus hidden for the host to show.
            foreach (ToolStripMenuItem item in ((MenuStrip)adminMenu.Controls[0]).Items)
            {
                // The |= makes items with drop-down entries visible and leaves every other item as
                // Visible already reads.
                item.Visible |= item.HasDropDownItems;
            }
            adminMenu.MenuItemClickEvent += adminMenu_MenuItemClickEvent;
            Controls.Add(adminMenu);
        }

        private void adminMenu_MenuItemClickEvent(MenuOPTypeEnum menuType)
        {
            if (menuType == MenuOPTypeEnum.操作说明)
            {
                new AboutFrm().ShowDialog();
            }
            else if (menuType == MenuOPTypeEnum.语言 && new MulLanForm().ShowDialog() == DialogResult.Yes)
            {
                // Caption.Of reads the configuration and language file on each call, so reloading
                // picks up the language just stored.
                adminMenu.ShowCaption();
            }
        }
    }
}
