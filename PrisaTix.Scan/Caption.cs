using System.Linq;
using System.Windows.Forms;
using PrisaTix.SystemFunctionLib;
using PrisaTix.UIXMlLib;

namespace PrisaTix.ToolBarCtrl
{
    /// <summary>Captions of the save screen's controls, from the language file, keyed by command name.</summary>
    internal static class Caption
    {
        public static string Of(string key)
        {
            return UIReadIO.ReadValue(key) ?? key;
        }

        /// <summary>The caption of a command, by its eMenuOP name where it has one (its Chinese alias shares the value).</summary>
        public static string Of(MenuOPTypeEnum code)
        {
            return Of(System.Enum.GetNames(typeof(MenuOPTypeEnum))
                .Where(name => code.Equals(System.Enum.Parse(typeof(MenuOPTypeEnum), name)))
                .OrderBy(name => !name.StartsWith("eMenuOP")).First());
        }

        /// <summary>A dialog button with its caption; it gives the dialog its result once click has run.</summary>
        public static Button Button(string key, DialogResult result, System.Action click = null)
        {
            Button button = new Button { Text = Of(key), Name = key, AutoSize = true };
            button.Click += (sender, e) =>
            {
                click?.Invoke();
                button.FindForm().DialogResult = result;
            };
            return button;
        }
    }
}
