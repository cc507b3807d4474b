/*
 * Plain data holder with no behaviour: id, uuid, url, lang, version, filetype, filesize and
 * filename, plus cb_user, cb_nickname and cb_time.
 */
using System;

namespace course_catcher_2020.models
{
    public class CV
    {
        public int id { get; set; }
        public string uuid { get; set; }
        public string url { get; set; }
        public string lang { get; set; }
        public string version { get; set; }
        public string filetype { get; set; }
        public int filesize { get; set; }
        public string filename { get; set; }
        public string cb_user { get; set; }
        public string cb_nickname { get; set; }
        public DateTime cb_time { get; set; }
    }
}
