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

        public static string Of(MenuOPTypeEnum code)
        {
            return Of(code.ToString());
        }
    }
}
