/*
 * Drives the app's dialogs in-process. Each test shows a form modelessly, sets its private
 * controls through AppFolder.Field and clicks buttons by name. It then checks the form's result,
 * its controls, or the configuration read back through AppFolder.Stored. Each instance works on
 * its own copy of the shipped app folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PrisaTix.DocTypeMC;
using PrisaTix.Documentlib;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.GDTWControlProfileLib;
using PrisaTix.ImageViewerCtrl;
using PrisaTix.ScanUISICtrlLib;
using PrisaTix.SystemAdminUserCtrl;
using PrisaTix.SystemFunctionLib;
using PrisaTix.UIXMlLib;
using PrisaTix.XmlDocTypeExternal;
using Xunit;

namespace Tests
{
    public class DialogsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test registers a fresh app folder
        /// before any form reads configuration.
        /// </summary>
        private readonly string app = AppFolder.Create();

        /// <summary>
        /// Show rather than ShowDialog lets the test go on while the form stays open.
        /// </summary>
        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>
        /// Find also searches nested containers, and Single fails the test unless exactly one
        /// button has that name.
        /// </summary>
        private static void Press(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
        }

        [Fact]
        public void ProgressWindowShowsItsRangeAndValue()
        {
            ProgressUI progress = Shown(new ProgressUI());
            // Init sets minimum 1, maximum 4, the caption and the message prefix. UpdateValue then
            // moves the bar to 3 and appends the document name after a space, giving "Uploading
            // doc3".
            progress.Init(1, 4, "Upload", "Uploading");
            progress.UpdateValue(3, "doc3");
            ProgressBar bar = AppFolder.Field<ProgressBar>(progress, "bar");
            Assert.Equal(new[] { 1, 4, 3 }, new[] { bar.Minimum, bar.Maximum, bar.Value });
            Assert.Equal("Uploading doc3", AppFolder.Field<Label>(progress, "message").Text);
            Assert.Equal("Upload", progress.Text);
            progress.Close();
        }

        [Fact]
        public void TheChosenLanguageIsStoredAndCaptionsFollowIt()
        {
            MulLanForm form = Shown(new MulLanForm());
            ListBox languages = AppFolder.Field<ListBox>(form, "languages");
            Assert.Equal(new[] { "Chinese", "English" }, languages.Items.Cast<string>());
            Assert.Equal("Chinese", languages.SelectedItem);

            languages.SelectedItem = "English";
            Press(form, "OK");

            Assert.Equal(DialogResult.Yes, form.DialogResult);
            Assert.Equal("English", AppFolder.Stored().Language);
            // Reading a caption by key right after OK shows that UIReadIO now returns the English
            // texts.
            Assert.Equal("File", UIReadIO.ReadValue("CORE_000101"));
        }

        [Fact]
        public void SettingsDialogsStoreWhatTheyShowOnOkOnly()
        {
            ScanInitSettingFrm split = Shown(new ScanInitSettingFrm());
            ((CheckBox)split.Controls.Find("NeedBarcodeSplit", true)[0]).Checked = true;
            ((NumericUpDown)split.Controls.Find("SplitPage", true)[0]).Value = 3;
            // The box is ticked, yet Cancel must leave the stored value false. OK on the same open
            // dialog then stores both the tick and split page 3.
            Press(split, "Cancel");
            Assert.False(AppFolder.Stored().NeedBarcodeSplit);
            Press(split, "OK");
            Assert.True(AppFolder.Stored().NeedBarcodeSplit);
            Assert.Equal(3, AppFolder.Stored().SplitPage);

            AdvanceScanSettingFrm mode = Shown(new AdvanceScanSettingFrm());
            // The shipped configuration has normal scanning off, so ticking it is a real change.
            Assert.False(((CheckBox)mode.Controls.Find("NormalScan", true)[0]).Checked);
            ((CheckBox)mode.Controls.Find("NormalScan", true)[0]).Checked = true;
            ((CheckBox)mode.Controls.Find("AppendScan", true)[0]).Checked = true;
            Press(mode, "OK");
            Assert.True(AppFolder.Stored().NormalScan && AppFolder.Stored().AppendScan);
        }

        [Fact]
        public void AGoodLoginOpensTheAdminWindowAndAWrongOneDoesNot()
        {
            HttpListener server = AppFolder.Server(app, app);
            List<Mainfrm> opened = new List<Mainfrm>();
            // The timer records each main window once it is visible and closes it, so a modal
            // admin window cannot block the test. Disposing the timer at the end of the block
            // stops the polling.
            using (AppFolder.WhenShown<Mainfrm>(mainfrm => { opened.Add(mainfrm); mainfrm.Close(); }))
            {
                SystemLoginFrm login = Shown(new SystemLoginFrm());
                AppFolder.Field<TextBox>(login, "user").Text = "admin";
                AppFolder.Field<TextBox>(login, "password").Text = "wrong";
                Press(login, "login");
                Assert.Empty(opened);
                Assert.Equal("登录失败", AppFolder.Field<Label>(login, "status").Text);

                AppFolder.Field<TextBox>(login, "password").Text = "secret";
                Press(login, "login");
                // Exactly one main window after the second click means it opened only for the
                // correct password.
                Assert.Single(opened);
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            server.Stop();
        }

        [Fact]
        public void TheZoneEditorWritesADrawnZoneIntoTheChosenField()
        {
            // One document of two pages, 101 and 102 pixels wide and 50 high.
            AppFolder.ScanPath(app, 2);
            XmlTypeDocument doc = new XmlTypeDocument();
            doc.Clone(new DocumentManager(new IndustryConfigDAL()).CurrentDocument);
            ZoomAreaMCFrm editor = Shown(new ZoomAreaMCFrm());
            editor.InitDocument(doc, "", doc.Pages.Select(page => page.ImagePath).ToList(), 1);
            // Index 1 is the second field, Customer, which is where the drawn zone must land.
            AppFolder.Field<ListBox>(editor, "fields").SelectedIndex = 1;
            ImageViewerUserCtrl viewer = AppFolder.Field<ImageViewerUserCtrl>(editor, "viewer");
            // The form keeps 220 pixels of width and 34 of height for its other controls, leaving
            // the viewer 204 by 100.
            editor.ClientSize = new Size(220 + 204, 100 + 34);
            Assert.Equal(new Size(204, 100), viewer.ClientSize);

            AppFolder.Mouse(viewer, "OnMouseDown", MouseButtons.Left, 10, 20);
            AppFolder.Mouse(viewer, "OnMouseUp", MouseButtons.Left, 30, 40);

            FieldSetting zone = doc.FieldByName("Customer").FieldSetting;
            // The drag from (10, 20) to (30, 40) comes back halved, since the 50-high page fills
            // the 100-high viewer at twice its size. That gives left 5, top 10, width 20 / 2 = 10
            // and height 10, on page 1. Only the selected field gets the zone.
            Assert.Equal(new[] { 1, 5, 10, 10, 10 }, new[] { zone.PageIndex, zone.Left, zone.Top, zone.Width, zone.Height });
            Assert.Equal(0, doc.FieldByName("InvoiceNo").FieldSetting.Width);
            Press(editor, "Yes");
            Assert.Equal(DialogResult.Yes, editor.DialogResult);
        }

        [Fact]
        public void BatchModifyOffersTheFieldsOfTheCurrentType()
        {
            BatchModifyFieldFrm batch = Shown(new BatchModifyFieldFrm());
            batch.Init();
            // Init lists the current type's fields in their defined order and preselects the
            // first.
            Assert.Equal(new[] { "InvoiceNo", "Customer", "Amount" }, AppFolder.Field<ComboBox>(batch, "fields").Items.Cast<string>());
            Assert.Equal("InvoiceNo", batch.BatchUpdateFieldName);
        }
    }
}
