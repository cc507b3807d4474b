/*
 * Saves and restores a window position and size as JSON in position.txt, inside a subfolder named
 * by programName under the user's application data folder.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;

namespace course_catcher_2020.models
{
    public class PoseSize
    {
        public System.Drawing.Point pos { get; set; }
        public System.Drawing.Size size { get; set; }

        static string sp;
        static PoseSize()
        {
            // The separator is joined by hand with the folder names to build the file path.
            sp = Path.DirectorySeparatorChar.ToString();
        }

        /// <summary>
        /// Any serialization or IO failure is swallowed, leaving the previous file, if any, in
        /// place.
        /// </summary>
        public static void SavePosSize(PoseSize ps, string programName)
        {
            try
            {
                string s = JsonConvert.SerializeObject(ps);

                string dirApp = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var fileName = dirApp + sp + programName + sp + "position.txt";
                Guodao.IO.File.CreateFileDirectory(fileName);
                System.IO.File.WriteAllText(fileName, s);
            }
            catch
            {

            }


        }


        /// <summary>
        /// Returns null when the file is missing or unreadable or its JSON fails to parse, so
        /// callers must handle null.
        /// </summary>
        public static PoseSize GetPosSize(string programName)
        {

            try
            {
                string dirApp = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var fileName = dirApp + sp + programName + sp + "position.txt";
                string json = System.IO.File.ReadAllText(fileName);
                var x = JsonConvert.DeserializeObject<PoseSize>(json);
                return x;
            }
            catch (Exception e)
            {
                return null;
            }

        }
    }
}
