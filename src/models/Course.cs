/*
 * A property-only record of one course with no logic of its own; instances are filled from the
 * server's course JSON and sent back to it through the same property names.
 */
namespace course_catcher_2020.models
{
    /// <summary>
    /// 从服务器加载的课程记录（JSON），属性名与服务端字段名一致
    /// </summary>
    public class Course
    {
        /// <summary>
        /// The tests show this value stays the same when a course is saved again, so an unchanged
        /// id means an update rather than a second insert.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// The tests fetch a course as /course/{rno} and reload it with Load by this value.
        /// </summary>
        public string rno { get; set; }
        public string coursename { get; set; }
        public string coursenamecn { get; set; }
        public string courseno { get; set; }
        public string teachingtime { get; set; }
        public string strtime { get; set; }
        public int year { get; set; }
        public string courselevel { get; set; }
        public string bigcate { get; set; }
        public string description { get; set; }
        public string description_translate { get; set; }
        public string instructor { get; set; }
        public string coinstructor { get; set; }
        public string assistant { get; set; }
        public int schoolid { get; set; }
        public int depid { get; set; }
        public string depname { get; set; }
        public string dbname { get; set; }
        public string category { get; set; }
        public string category2 { get; set; }
        /// <summary>
        /// An integer flag, not a bool: the tests expect 0 before a picture is uploaded and 1
        /// after.
        /// </summary>
        public int hascloudphoto { get; set; }
        public string lang { get; set; }
        public string memo { get; set; }
        public string refpage { get; set; }
        public int is_ap_rel { get; set; }
        public string ap_category { get; set; }
        public string cb_user { get; set; }
        public string cb_time { get; set; }
        public string edit_user { get; set; }
        public string edit_time { get; set; }
    }
}
