/*
 * Login dialog that first tries a MAC-address login while loading, and closes itself with OK when
 * that leaves Context.user set, so the caller may never see it. Otherwise it prefills remembered
 * credentials from storeFile and waits for LoginByPassword. On success the file is rewritten with
 * the credentials or emptied, depending on the checkbox.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System;
using System.IO;
using System.Windows.Forms;

namespace course_catcher_2020
{
    /// <summary>
    /// 登录：先按网卡 MAC 地址登录，不成功再用用户名和密码登录
    /// </summary>
    public partial class frmLogin : Form
    {
        //记住的用户名和密码
        private static string storeFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CourseCatcher", "login.txt");

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception here is swallowed, so a failed MAC-address login falls through to
                // the password form.
                GdUserLogin.LoginByMacAddress();
            }
            catch
            {
            }
            if (Context.user != null)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            if (File.Exists(storeFile))
            {
                var lines = GdUserLogin.ReadStorePassword(storeFile).Split('\n');
                // An emptied file splits into one element, since "".Split('\n') gives [""], so
                // nothing is prefilled and the box stays unchecked; "u\np" gives two lines.
                if (lines.Length >= 2)
                {
                    txtUserName.Text = lines[0];
                    txtPassword.Text = lines[1];
                    chkRemember.Checked = true;
                }
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            var username = txtUserName.Text.Trim();
            var password = txtPassword.Text;
            // Only the username is trimmed, so a password made of spaces passes this check.
            if (username == "" || password == "")
            {
                MessageBox.Show("请输入用户名和密码");
                return;
            }
            bool ok = false;
            try
            {
                ok = GdUserLogin.LoginByPassword(username, password);
            }
            catch (Exception ee)
            {
                MessageBox.Show("登录出错：" + ee.Message);
                return;
            }
            if (!ok)
            {
                MessageBox.Show("登录失败，用户名或密码不正确，或没有权限");
                return;
            }
            GdUserLogin.CreateStorePassword(storeFile, chkRemember.Checked ? username + "\n" + password : "");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
