/*
 * Talks to the teacher service: searches by name, saves a record and downloads a photo. Search and
 * save show errors in a message box and signal them by return value, null for search and the error
 * text for save. The photo download falls back to a second address and returns null on any
 * failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using static course_catcher_2020.runtime.Context;

namespace course_catcher_2020.models
{
    public class TeacherBag
    {
        /// <summary>
        /// 根据教师查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<Teacher> searchTeachers(string name)
        {
            // The name is URL-encoded as UTF-8 so non-ASCII characters survive in the query.
            string url = teacherUrl + "/search?name="+HttpUtility.UrlEncode(name,Encoding.UTF8);
            try
            {
                var rs = Guodao.Net.RESTful.Get(url);
                // Only a reply starting with '[' is parsed; anything else returns null with no
                // message.
                if(rs != null && rs.StartsWith("["))
                {
                    var list = JsonConvert.DeserializeObject<List<Teacher>>(rs);
                    return list;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("获取教师信息出错, " + e.Message);
            }
            return null;


        }

        public static string saveTeacher(Teacher teacher)
        {
            Type ty = teacher.GetType();
            PropertyInfo[] props = ty.GetProperties();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (var x in props)
            {
                string name = x.Name;
                var value = x.GetValue(teacher);
                // id is skipped whatever its letter case, so no id field is posted.
                if (name.ToLower()=="id")
                {
                    continue;
                }
                dict.Add(name, value==null?"":value.ToString());
            }
            try
            {
                Guodao.Net.RESTful.Post(teacherUrl + "/", true, dict);
                // The reply is not read; an empty string only means the post raised no exception.
                return "";
            }
            catch (Exception e)
            {
                MessageBox.Show("保存教师信息失败，" + e.Message);
                return e.Message;
            }
        }

        public static Bitmap downloadTeacherPicture(string uuid)
        {
            try
            {                
                using (WebClient wc = new WebClient())
                {
                    byte[] bs;
                    try
                    {
                        string picUrl = "http://img.photohost.example/metel/teacher/" + uuid;
                        bs = wc.DownloadData(picUrl);
                    }
                    catch
                    {
                        // Tried only when the first download throws; uuid "ab12" gives the path
                        // person/ab/ab12. A uuid shorter than two characters throws here and ends
                        // in null through the outer catch.
                        string picUrl = "http://img.photohost.example/person/" + uuid.Substring(0,2) + "/" + uuid;
                        bs = wc.DownloadData(picUrl);
                    }
                    if(bs!=null)
                    {
                        Bitmap bit = new Bitmap(new MemoryStream(bs));
                        return bit;
                    }
                }
            }
            catch
            {

            }
            return null;
        }
    }
}
