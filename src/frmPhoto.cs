/*
 * Dialog that collects one image for the key in rno, from a file or the clipboard, and uploads it
 * as JPEG when OK is pressed. The picture box is the only holder of the chosen image. Errors and
 * hints go to lblMessage and keep the dialog open.
 */
using course_catcher_2020.runtime;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace course_catcher_2020
{
    /// <summary>
    /// 课程的云图：从文件选择或从剪贴板粘贴图片，确定后上传到云存储
    /// </summary>
    public partial class frmPhoto : Form
    {
        /// <summary>
        /// Used in the caption and as the last segment of the upload key.
        /// </summary>
        private string rno;

        public frmPhoto(string rno)
        {
            InitializeComponent();
            this.rno = rno;
            Text = "云图 - " + rno;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp;*.gif|所有文件|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    picPhoto.Image = new Bitmap(dlg.FileName);
                }
            }
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsImage())
            {
                picPhoto.Image = Clipboard.GetImage();
            }
            else
            {
                lblMessage.Text = "剪贴板中没有图片";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (picPhoto.Image == null)
            {
                lblMessage.Text = "请先选择或粘贴图片";
                return;
            }
            try
            {
                // The key is the course picture root plus "/" plus rno, e.g. root R and rno 12345
                // give R/12345.
                CloudStorage.PutJpeg(Context.ossCoursePictureRootPath + "/" + rno, picPhoto.Image);
            }
            catch (Exception ee)
            {
                // Returns without setting DialogResult, so the user can retry or cancel.
                lblMessage.Text = "上传失败：" + ee.Message;
                return;
            }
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
