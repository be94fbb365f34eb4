/*
 * Holds the small dialogs of the scan screen: an upload progress window, the about box, a language
 * chooser and a field picker for a batch change. Each dialog takes its texts through Caption.Of,
 * so it follows the configured language. The language chooser stores its choice and ends with
 * DialogResult.Yes, the result the admin window checks before reloading its captions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrisaTix.DocTypeMC;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.ToolBarCtrl;

namespace PrisaTix.ScanUISICtrlLib
{
    /// <summary>The progress window of an upload.</summary>
    public class ProgressUI : Form
    {
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top };
        private readonly Label message = new Label { Dock = DockStyle.Fill };
        /// <summary>
        /// The base message; each update shows it followed by the current document name, so the
        /// suffixes do not pile up.
        /// </summary>
        private string msg;

        public ProgressUI()
        {
            ClientSize = new System.Drawing.Size(360, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(message);
            // The Fill label is added before the Top bar, so the bar is docked first and keeps its
            // strip at the top.
            Controls.Add(bar);
        }

        public void Init(int min, int max, string title, string msg)
        {
            this.msg = msg;
            Text = title;
            message.Text = msg;
            bar.Minimum = min;
            // Maximum never falls below min: Init(0, -1, ...) gives a 0..0 range.
            bar.Maximum = Math.Max(min, max);
            bar.Value = min;
        }

        public void UpdateValue(int value, string docNo)
        {
            // ProgressBar.Value throws outside its range, so the value is clamped: on a 1..5 bar,
            // UpdateValue(7, ...) shows 5.
            bar.Value = Math.Max(bar.Minimum, Math.Min(value, bar.Maximum));
            message.Text = msg + " " + docNo;
        }
    }

    /// <summary>The product's name and version.</summary>
    public class AboutFrm : Form
    {
        public AboutFrm()
        {
            Assembly assembly = typeof(AboutFrm).Assembly;
            Text = Caption.Of("eMenuOPAbout");
            ClientSize = new System.Drawing.Size(300, 100);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product + " " + assembly.GetName().Version,
            });
            Button ok = Caption.Button("OK", DialogResult.OK);
            ok.Dock = DockStyle.Bottom;
            Controls.Add(ok);
        }
    }

    /// <summary>Chooses one of the languages in Language/*.xml and stores it in the configuration.</summary>
    public class MulLanForm : Form
    {
        private readonly ListBox languages = new ListBox { Dock = DockStyle.Fill };

        public MulLanForm()
        {
            IndustryConfigDAL industryConfigDAL = new IndustryConfigDAL();
            industryConfigDAL.ReadConfig();
            Text = Caption.Of("eMenuOPMulLang");
            // Each language is a file name without .xml, the same name UIReadIO adds .xml to when
            // it loads captions.
            languages.Items.AddRange(Directory.GetFiles(CommonPath.GetLanguagePath(), "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(name => name).ToArray());
            languages.SelectedItem = industryConfigDAL.Language;
            Button ok = Caption.Button("OK", DialogResult.Yes, () => industryConfigDAL.WriteLanguage((string)languages.SelectedItem));
            ok.Dock = DockStyle.Bottom;
            Controls.Add(languages);
            Controls.Add(ok);
        }
    }

    /// <summary>Chooses a field of the current document type and the value to give it in every document.</summary>
    public class BatchModifyFieldFrm : Form
    {
        private readonly ComboBox fields = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly TextBox value = new TextBox { Width = 260 };

        /// <summary>
        /// Null when no field is chosen, which is the case when the document type has no fields or
        /// Init has not run.
        /// </summary>
        public string BatchUpdateFieldName { get { return (string)fields.SelectedItem; } }
        public string BatchUpdateValue { get { return value.Text; } }

        public BatchModifyFieldFrm()
        {
            Text = Caption.Of("eMenuOPBatchModifyFieldValue");
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { fields, value, Caption.Button("OK", DialogResult.OK), Caption.Button("Cancel", DialogResult.Cancel) });
            Controls.Add(panel);
        }

        /// <summary>Offers the field names of the current document type.</summary>
        public void Init()
        {
            IndustryConfigDAL industryConfigDAL = new IndustryConfigDAL();
            industryConfigDAL.ReadConfig();
            // Uses the document type whose guid the configuration names as current; when none is
            // found, the list stays empty.
            DocType docType = new DocTypeRequest().GetDocType(industryConfigDAL.CurrentDocTypeGuid);
            fields.Items.Clear();
            fields.Items.AddRange(docType == null ? new object[0] : docType.FieldNames.ToArray());
            if (fields.Items.Count > 0)
            {
                // The first field is preselected, so a name is returned even if the user picks
                // none.
                fields.SelectedIndex = 0;
            }
        }
    }
}
