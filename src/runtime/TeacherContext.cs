/*
 * Static slots that carry teacher data between the course card and the teacher dialogs; nothing
 * here clears them, so each value stays until it is next assigned.
 */
using course_catcher_2020.models;
using System.Windows.Forms;

namespace course_catcher_2020.runtime
{
    /// <summary>
    /// 教师匹配和编辑时，CourseEntry 与 frmTeacherSelect、frmTeacherEditor 之间传递的数据
    /// </summary>
    public static class TeacherContext
    {
        public static TreeNode EditingTeacherNode = null;
        public static int EditingTeacherId = 0;
        public static string EditingTeacherName = "";
        //选择框中选中的教师
        public static Teacher SelectedTeacher = null;
        //编辑器中保存的教师
        public static Teacher SavedTeacher = null;
    }
}
