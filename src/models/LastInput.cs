/*
 * Remembers recent entries for each field name as most-recent-first lists, cached in a static
 * dictionary and stored one file per field in a programName subfolder of the user's application
 * data folder. initLastInput should set programName before any read or save, since it is part of
 * every path. GetValue loads a field's file once and then serves the cached list, SetValue adds to
 * that list, and Save writes every cached list back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Guodao;

namespace course_catcher_2020.models
{
    public class LastInput
    {
        public static string programName = "";

        public static void initLastInput(string programName)
        {
            LastInput.programName = programName;
        }

        /// <summary>
        /// The lists handed out by GetValue are these same instances, so a caller that changes one
        /// changes the cache.
        /// </summary>
        static Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();

        private static string getFile(string field)
        {
            string dirApp = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // For field "teacher" this gives <AppData>\programName\teacher.last.txt.
            var file = Path.Combine(dirApp, programName, field + ".last.txt");
            return file;
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static List<string> GetValue(string field)
        {
            // The cache key is the lowercased field name, here and in SetValue.
            string key = field.ToLower();
            if (dict.ContainsKey(key))
            {
                return dict[key];
            }
            else
            {
                var list = getDiskValue(field);
                dict.Add(key, list);
                return list;
            }
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        public static void SetValue(string field, object val)
        {
            if (field == null || field == "")
            {
                return;
            }
            if (val == null || val.ToString().Trim() == "")
            {
                return;
            }
            var list = GetValue(field);
            // Values are kept and compared as text.
            if (!list.Contains(val.ToString()))
            {
                // New values go to the front and a value already present stays where it is: [b, a]
                // with val "c" becomes [c, b, a], with val "a" stays [b, a].
                list.Insert(0, val.ToString());
            }

            dict[field.ToLower()] = list;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public static void Save()
        {
            foreach (var item in dict)
            {
                // Files are written under the lowercased key, so field "Name" is saved to
                // name.last.txt.
                saveDiskValue(item.Key, item.Value);
            }
        }


        private static List<string> getDiskValue(string field)
        {
            var file = getFile(field);
            if (File.Exists(file))
            {
                return File.ReadAllLines(file).ToList();
            }
            else
                return new List<string>();
        }

        private static void saveDiskValue(string field, List<string> list)
        {
            try
            {
                var file = getFile(field);
                Guodao.IO.File.CreateFileDirectory(file);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                // Only the first ten entries, the newest, are kept; errors while writing are
                // swallowed, so Save reports no failure.
                File.WriteAllLines(file, list.Take(10).ToArray());
            }
            catch
            {

            }
        }
    }
}
