/*
 * Data holder for a teacher record, filled from search JSON and sent back by
 * TeacherBag.saveTeacher. Because saving walks every public property except id by reflection, each
 * property added here becomes one more form field in the save request, sent as its ToString text
 * or as empty when null.
 */
using System;

namespace course_catcher_2020.models
{
    public class Teacher
    {
        public int id { get; set; }
        public string uuid { get; set; }
        public string name { get; set; }
        public string sex { get; set; }
        public string organ { get; set; }
        public string email { get; set; }
        public string telephone { get; set; }
        public string homepage { get; set; }
        public string cb_user { get; set; }
        public DateTime cb_time { get; set; }
        public string edit_user { get; set; }
        public DateTime edit_time { get; set; }
        public string trans_name { get; set; }

        public string birthday { get; set; }
        public string abs { get; set; }
        public string degree { get; set; }
        public string address { get; set; }
        public string worktitle { get; set; }

        public string major { get; set; }
        public string professional { get; set; }
        public string officeaddress { get; set; }

        public string faxphone { get; set; }
        public int photo { get; set; }

        public string edit_nickname { get; set; }
        public string cb_nickname { get; set; }

    }
}
