/*
 * Modal dialog shown by the installer that asks whether this machine hosts the license server or
 * is a client, and for a client, which server to use. The answer goes into static fields so
 * Installer1 can read it after ShowDialog returns without holding the form.
 */
using System;
using System.Windows.Forms;

namespace FNPWebScanInstaller
{
    /// <summary>
    /// 询问是否作为启动服务器安装的对话框
    /// </summary>
    public partial class IsServer : Form
    {
        /// <summary>
        /// 是否作为启动服务器安装
        /// </summary>
        static public bool isServer = false;

        /// <summary>
        /// 连接哪一个服务器名称
        /// </summary>
        static public string serverName = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public IsServer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 如果选择客户端,则输入服务器名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbClient_CheckedChanged(object sender, EventArgs e)
        {
            // The server-name box is shown only in client mode; both radio handlers and the Load
            // handler apply the same rule.
            if (rdbClient.Checked)
            {
                txtServerName.Visible = true;
            }
            else
            {
                txtServerName.Visible = false;
            }
        }

        /// <summary>
        /// 如果选择服务器端，则隐藏掉服务器的输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbServer_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbServer.Checked)
            {
                txtServerName.Visible = false;
            }
            else
            {
                txtServerName.Visible = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Hiding the modal form ends ShowDialog. serverName is set only for a client, so in
            // server mode it keeps its earlier value, initially empty.
            if (rdbServer.Checked)
            {
                isServer = true;
                this.Hide();
            }
            else
            {
                isServer = false;
                serverName = txtServerName.Text;
                this.Hide();
            }
        }

        private void IsServer_Load(object sender, EventArgs e)
        {
            if (rdbClient.Checked)
            {
                txtServerName.Visible = true;
            }
            else
            {
                txtServerName.Visible = false;
            }
        }

    }
}
