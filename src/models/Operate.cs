/*
 * Pulls the source page address out of HTML clipboard or drag-and-drop data by reading the
 * SourceURL header of the Windows HTML format, and turns whitespace characters into spaces.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace course_catcher_2020.models
{
    public class Operate
    {
        public static string GetRefPage(IDataObject data)
        {
            string htmlstr = getHtmlObject(data);
            // The header must end in CR or LF: "SourceURL:abc\r\n" yields "abc", and an empty
            // string is returned when no such line exists.
            Regex regex = new Regex("sourceURL\\:(?<source>[^\\r\\n]*)[\\r\\n]", RegexOptions.IgnoreCase);
            if (regex.IsMatch(htmlstr))
            {
                return regex.Match(htmlstr).Groups["source"].Value.Trim();
            }

            return "";
        }


        private static string getHtmlObject(IDataObject idata)
        {

            if (idata.GetDataPresent(DataFormats.Html))
            {
                string htmlstr = "";
                // The HTML block comes either as text or as a MemoryStream of UTF-8 bytes.
                object html = idata.GetData("Html Format");
                if (html is string) return ((string)html).Trim();
                MemoryStream msHtml = html as MemoryStream;
                msHtml.Position = 0;
                byte[] buffer = new byte[msHtml.Length];
                msHtml.Read(buffer, 0, (int)msHtml.Length);
                htmlstr = Encoding.UTF8.GetString(buffer).Trim();
                return htmlstr;
            }
            return "";

        }

        /// <summary>
        /// 将回车消除
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string AntiInvalidChar(string str)
        {
            // Each character is replaced on its own, not collapsed: "a\r\nb" becomes "a  b" with
            // two spaces.
            Regex reg = new Regex("[\r\n\t ]");
            return reg.Replace(str, " ");
        }
    }
}
