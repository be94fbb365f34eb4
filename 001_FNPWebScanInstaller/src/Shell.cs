/*
 * Starts an external program, optionally waits for it, and returns its exit code. The two shorter
 * overloads fill in defaults (wait, and allow a window) and pass everything to the four-argument
 * version.
 */
using System;
using System.Diagnostics;

namespace FNPWebScanInstaller
{
    /// <summary>
    /// 程序集，提供打开执行文件的方法
    /// </summary>
    public class Shell
    {

        #region Default instance

        /// <summary>
        /// 默认的构造函数
        /// </summary>
        public Shell()
        {

        }

        #endregion

        #region 执行应用程序方法
        /// <summary>
        /// 执行传递过来的name参数指定的执行文件(等待windows程序执行完成)
        /// </summary>
        /// <param name="name">可执行文件的路径</param>
        static public int RunExecutable(string name, string option)
        {
            return RunExecutable(name, option, true);
        }

        /// <summary>
        /// 执行传递过来的name参数指定的执行文件
        /// </summary>
        /// <param name="name">可执行文件的路径</param>
        /// <param name="waitForExit">true/false(等待windows程序执行完成)</param>
        static public int RunExecutable(string name, string option, bool waitForExit)
        {
            return RunExecutable(name, option, waitForExit, true);
        }

        /// <summary>
        /// 通过Process类启动外部程序
        /// </summary>
        /// <param name="name">执行文件的路径</param>
        /// <param name="option">Windows程序执行时要求的参数</param>
        /// <param name="waitForExit">true/false(等待windows程序执行完成)</param>
        /// <param name="createNewWindow">true/false(打开一个新窗口)</param>
        static public int RunExecutable(string name, string option,
            bool waitForExit, bool createNewWindow)
        {
            Process p = new Process();
            p.StartInfo.FileName = name;
            p.StartInfo.Arguments = option;
            // With UseShellExecute false, name is launched directly as an executable and found on
            // the search path when it has no folder, as with cacls.
            p.StartInfo.CreateNoWindow = !createNewWindow;
            p.StartInfo.UseShellExecute = false;

            try
            {
                p.Start();
            }
            catch (Exception)
            {
                // A start failure, such as a file that cannot be found, returns -1 after releasing
                // the Process.
                if (p != null)
                    p.Close();
                p = null;
                return -1;
            }

            // Without waiting, the result is 0 because the exit code is not yet known; only a
            // waited call returns the real ExitCode.
            int exitCode = 0;

            if (waitForExit)
            {
                p.WaitForExit();
                exitCode = p.ExitCode;
            }
            p.Close();
            return exitCode;

        }

        #endregion
    }
}
