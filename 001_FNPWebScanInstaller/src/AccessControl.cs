/*
 * Grants full control on a folder tree by building a cacls command line and running it through
 * Shell.RunExecutable, which waits for cacls to finish. The fixed-account overload builds its own
 * argument string. The ASP.NET variant fills a list of four accounts and hands it to the list
 * overload.
 */
using System.Collections;

namespace FNPWebScanInstaller
{
    /// <summary>
    /// 访问控制程序集，用于设置操作系统文件的访问控制权限
    /// </summary>
    public class AccessControl
    {

        #region Default instance

        /// <summary>
        /// 默认的构造函数
        /// </summary>
        public AccessControl()
        {

        }

        #endregion

        #region 设置权限

        /// <summary>
        /// 给文件夹设置完全控制权限.
        /// 如果不清除以前的访问控制权限，方法将会失败
        /// 给administrators,system,everyone设置完全控制权限，其余用户没有任何权限
        /// </summary>
        /// <param name="dir_path">设置对其文件夹路径的访问权限</param>
        /// <returns>true/false</returns>
        public static bool SetFullControl(string dir_path)
        {
            string strTemp = "";
            string strArg = "";

            strTemp = "cacls";

            //管理员组，系统，和everyone有完全控制权限，其余用户没有任何权限
            strArg = "\"" + dir_path + "\"" + " /t /e /c /g system:f administrators:f everyone:f";

            Shell.RunExecutable(strTemp, strArg);

            // The exit code from RunExecutable is not examined, so the result is true whatever
            // cacls did.
            return true;
        }

        /// <summary>
        /// 给文件夹设置完全控制权限.
        /// 如果不清除以前的访问控制权限，方法将会失败
        /// 给administrators,system,everyone,aspnet设置完全控制权限，其余用户没有任何权限
        /// </summary>
        /// <param name="dir_path">设置对其文件夹路径的访问权限</param>
        /// <returns>true/false</returns>
        public static bool SetAspAndOthersFullControl(string dir_path)
        {
            ArrayList aryUsernames = new ArrayList();
            aryUsernames.Add("administrators");
            aryUsernames.Add("system");
            aryUsernames.Add("everyone");
            aryUsernames.Add("aspnet");
            return SetFullControl(dir_path, aryUsernames);
        }

        /// <summary>
        /// 给文件夹设置完全控制权限
        /// 如果不清除以前的访问控制权限，方法将会失败
        /// 设置的用户可以动态修改
        /// </summary>
        /// <param name="dir_path">设置对其文件夹路径的访问权限</param>
        /// <param name="user_names">对文件夹具有完全控制权限的用户名列表，如 administrators system everyone aspnet等</param>
        public static bool SetFullControl(string dir_path, ArrayList user_names)
        {
            string strTemp = "";
            string strArg = "";

            strTemp = "cacls";
            strArg = "\"" + dir_path + "\"" + " /t /e /c /g ";

            // Each name becomes an "account:f " grant. For [system, everyone] the arguments end in
            // "/g system:f everyone:f ". An empty list leaves "/g " with nothing after it.
            for (int i = 0; i < user_names.Count; i++)
            {
                strArg += user_names[i] + ":f ";
            }
            Shell.RunExecutable(strTemp, strArg);

            return true;
        }
        #endregion

    }
}
