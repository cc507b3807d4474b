/*
 * Editor for one Teacher: on load it takes TeacherContext.SelectedTeacher or, if that is null,
 * creates a Teacher with a new GUID uuid and the name from TeacherContext.EditingTeacherName. The
 * property grid edits that same instance directly. Choosing a photo uploads it at once, separately
 * from saving. Save stamps user ids and calls TeacherBag.saveTeacher; when that returns an empty
 * string, it hands the teacher to TeacherContext.SavedTeacher and closes with OK.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace course_catcher_2020
{
    /// <summary>
    /// 编辑 TeacherContext.SelectedTeacher；没有选中的教师时，新建一个教师。保存后放入 TeacherContext.SavedTeacher
    /// </summary>
    public partial class frmTeacherEditor : Form
    {
        private Teacher teacher;
        private bool isNew;

        public frmTeacherEditor()
        {
            InitializeComponent();
        }

        private void frmTeacherEditor_Load(object sender, EventArgs e)
        {
            teacher = TeacherContext.SelectedTeacher;
            isNew = teacher == null;
            if (isNew)
            {
                teacher = new Teacher();
                teacher.uuid = Guid.NewGuid().ToString();
                teacher.name = TeacherContext.EditingTeacherName;
            }
            Text = (isNew ? "新建教师 - " : "编辑教师 - ") + teacher.name;
            pgTeacher.SelectedObject = teacher;
            picPhoto.Image = TeacherBag.downloadTeacherPicture(teacher.uuid);
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp;*.gif|所有文件|*.*";
                if (dlg.ShowDialog() != DialogResult.OK) return;
                try
                {
                    var image = new Bitmap(dlg.FileName);
                    // The key is root/first two uuid characters/uuid, e.g. uuid 3f2a… gives
                    // root/3f/3f2a…. photo is set to 1 only after the upload succeeds, because an
                    // exception skips the following lines.
                    CloudStorage.PutJpeg(Context.ossPersonPictureRootPath + "/" + teacher.uuid.Substring(0, 2) + "/" + teacher.uuid, image);
                    teacher.photo = 1;
                    picPhoto.Image = image;
                    pgTeacher.Refresh();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("上传照片失败：" + ee.Message);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (isNew)
            {
                // cb_user is stamped only for new teachers and edit_user on every save; both
                // become null when no user is logged in.
                teacher.cb_user = Context.user?.userId;
            }
            teacher.edit_user = Context.user?.userId;
            //保存失败时 saveTeacher 已经提示了错误
            if (TeacherBag.saveTeacher(teacher) == "")
            {
                TeacherContext.SavedTeacher = teacher;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
