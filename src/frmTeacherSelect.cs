/*
 * Lists the teachers that TeacherBag.searchTeachers returns for TeacherContext.EditingTeacherName,
 * one row per teacher, with the Teacher object kept in the row's Tag. OK or a double-click copies
 * the selected row's Teacher to TeacherContext.SelectedTeacher and closes with OK.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System;
using System.Windows.Forms;

namespace course_catcher_2020
{
    /// <summary>
    /// 多个教师同名时，选择其中一个；选中的教师放入 TeacherContext.SelectedTeacher
    /// </summary>
    public partial class frmTeacherSelect : Form
    {
        public frmTeacherSelect()
        {
            InitializeComponent();
        }

        private void frmTeacherSelect_Load(object sender, EventArgs e)
        {
            Text = "选择教师 - " + TeacherContext.EditingTeacherName;
            var list = TeacherBag.searchTeachers(TeacherContext.EditingTeacherName);
            // A null result leaves the list empty, so OK can only do nothing.
            if (list == null) return;
            foreach (var t in list)
            {
                var item = new ListViewItem(new string[] { t.id.ToString(), t.name, t.organ, t.worktitle, t.email });
                item.Tag = t;
                lvTeachers.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected, including after a double-click on empty space, the dialog
            // stays open.
            if (lvTeachers.SelectedItems.Count == 0) return;
            TeacherContext.SelectedTeacher = lvTeachers.SelectedItems[0].Tag as Teacher;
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
