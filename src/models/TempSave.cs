/*
 * Keeps a draft of a CourseEntry as a JSON list of name and value string pairs in save.temp.json,
 * inside an application data subfolder named by courseType, and reads it back. Save swallows every
 * error, while Read returns null when no file exists but lets read or parse errors propagate.
 */
using System;
using System.Collections.Generic;
using Guodao;
using System.IO;
using Newtonsoft.Json;

namespace course_catcher_2020.models
{
    public class TempSave
    {
        public static void Save(CourseEntry entity,string courseType)
        {
            try
            {
                string file = getFile(courseType);
                // Values are flattened to text, null becoming an empty string, so Read returns
                // strings rather than the original types.
                var lst = entity.GetAllFields().Map(f => new KeyValuePair<string, string>(f.name, f.value == null ? "" : f.value.ToString()));
                var s = JsonConvert.SerializeObject(lst);
                File.WriteAllText(file, s);
            }
            catch
            {
            }

        }

        public static List<KeyValuePair<string, string>> Read(string courseType)
        {
            var file = getFile(courseType);
            if (File.Exists(file))
            {
                string s = File.ReadAllText(file);
                var lst = JsonConvert.DeserializeObject<List<KeyValuePair<string, string>>>(s);
                return lst;
            }
            else
            {
                return null;
            }
        }


        private static string getFile(string courseType)
        {
            string dirApp = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var file = Path.Combine(dirApp, courseType, "save.temp.json");
            // The directory is created even for Read, so reading a new courseType leaves an empty
            // folder behind.
            Guodao.IO.File.CreateFileDirectory(file);
            return file;
        }
    }
}
