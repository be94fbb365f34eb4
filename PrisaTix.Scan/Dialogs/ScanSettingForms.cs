/*
 * Provides a base form that lists configuration values as check boxes and number boxes, keeping a
 * writer for each that stores the control's value on OK. Two subclasses choose the values: the
 * split settings and the scan mode. Values are read once, when the form is built, and Cancel
 * stores nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.ToolBarCtrl;

namespace PrisaTix.GDTWControlProfileLib
{
    /// <summary>Shows configuration values for editing; OK stores each one in the configuration.</summary>
    public class ScanSettingForm : Form
    {
        protected readonly IndustryConfigDAL industryConfigDAL = new IndustryConfigDAL();
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        /// <summary>
        /// One closure per added control, run in the order added; each closure reads its control
        /// only when OK is clicked, so the last edits are the ones stored.
        /// </summary>
        private readonly List<Action> writers = new List<Action>();

        protected ScanSettingForm(string title)
        {
            // This runs in the base constructor, before the subclass body, so the subclasses see
            // loaded values when they add their controls.
            industryConfigDAL.ReadConfig();
            Text = Caption.Of(title);
            Controls.Add(panel);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            // Caption.Button runs the writers first and only then sets DialogResult.OK.
            buttons.Controls.Add(Caption.Button("OK", DialogResult.OK, () => writers.ForEach(write => write())));
            buttons.Controls.Add(Caption.Button("Cancel", DialogResult.Cancel));
            Controls.Add(buttons);
        }

        protected void AddFlag(string key, bool value, Action<string> write)
        {
            CheckBox box = new CheckBox { Name = key, Text = Caption.Of(key), Checked = value, AutoSize = true };
            panel.Controls.Add(box);
            // A flag is stored as "1" when checked and "0" when not.
            writers.Add(() => write(box.Checked ? "1" : "0"));
        }

        protected void AddNumber(string key, int value, Action<string> write)
        {
            // NumericUpDown throws when Value is outside Minimum..Maximum, here 0..9999, so the
            // value passed in must lie in that range.
            NumericUpDown number = new NumericUpDown { Name = key, Maximum = 9999, Value = value };
            panel.Controls.Add(new Label { Text = Caption.Of(key), AutoSize = true });
            panel.Controls.Add(number);
            writers.Add(() => write(((int)number.Value).ToString()));
        }
    }

    /// <summary>The split settings of scanning.</summary>
    public class ScanInitSettingFrm : ScanSettingForm
    {
        public ScanInitSettingFrm() : base("eMenuOPScanInitSetting")
        {
            AddFlag("NeedBarcodeSplit", industryConfigDAL.NeedBarcodeSplit, industryConfigDAL.WriteNeedBarcodeSplit);
            AddFlag("NeedDeleteBarcode", industryConfigDAL.NeedDeleteBarcode, industryConfigDAL.WriteNeedDeleteBarcode);
            AddFlag("BlackPageSplit", industryConfigDAL.BlackPageSplit, industryConfigDAL.WriteBlackPageSplit);
            AddFlag("NeedPageSplit", industryConfigDAL.NeedPageSplit, industryConfigDAL.WriteNeedPageSplit);
            AddNumber("SplitPage", industryConfigDAL.SplitPage, industryConfigDAL.WriteSplitPage);
        }
    }

    /// <summary>The scan mode: simple (NormalScan) or advanced, and whether scans append.</summary>
    public class AdvanceScanSettingFrm : ScanSettingForm
    {
        public AdvanceScanSettingFrm() : base("eMenuOPAdvancedScanSetting")
        {
            AddFlag("NormalScan", industryConfigDAL.NormalScan, industryConfigDAL.WriteNormalScan);
            // WriteAppendScan takes a bool, so the "1" or "0" string is turned back into true or
            // false.
            AddFlag("AppendScan", industryConfigDAL.AppendScan, value => industryConfigDAL.WriteAppendScan(value == "1"));
        }
    }
}
