/*
 * Logs the client in to the auth service, either with a username and password or by trying each
 * local network card's MAC address, and keeps the accepted account in the shared user from runtime
 * Context. Both paths deserialize the JSON reply into a GDUser and apply the same acceptance test,
 * so user changes only on success. authUrl and clientId also come from that Context. Two helpers
 * read and write a whole text file as UTF-8, and the writer creates the parent directory first.
 */
using Guodao.Hardware;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static course_catcher_2020.runtime.Context;

namespace course_catcher_2020.models
{
    public class GdUserLogin
    {
        /// <summary>
        /// 账号密码方式登录
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public static bool LoginByPassword(string username, string password)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>() {
                {"username",username },
                {"password",password},
                {"clientId",clientId }
            };
            var rs = Guodao.Net.RESTful.Post(authUrl + "/api/login/pwd", true, dict);
            var x = JsonConvert.DeserializeObject<GDUser>(rs);
            // Accepted only with a non-empty token and a role of at least 65536; otherwise false
            // is returned and user keeps its previous value.
            if (x != null && x.token != null && x.token != "" && x.role >= 65536)
            {
                user = x;
                return true;
            }
            else
                return false;
        }

        public static void LoginByMacAddress()
        {
            var macMap = Guodao.Hardware.NetCard.GetMacAndIP();
            // Each MAC is tried in parallel and Any can stop once one login succeeds; its result
            // is discarded, so callers learn of success only through user being set.
            macMap.AsParallel().Any(m =>
            {
                return _macLogin(m.mac);
            });
        }

        // 读取文件信息
        public static string ReadStorePassword(string path)
        {
            string content = "";
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            content = sr.ReadToEnd();
            sr.Close();
            return content;
        }
        /// <summary>
        /// 写账户密码
        /// </summary>
        /// <param name="path">账户信息保存</param>
        /// <param name="content">内容</param>
        public static void CreateStorePassword(string path, string content)
        {
            // The directory step is skipped for a bare file name, where GetDirectoryName returns
            // an empty string.
            if (Path.GetDirectoryName(path) != "" && !Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            // FileMode.Create truncates an existing file, so the new content replaces it entirely.
            FileStream fs = new FileStream(path, System.IO.FileMode.Create);
            byte[] data = new UTF8Encoding().GetBytes(content);
            fs.Write(data, 0, data.Length);
            fs.Flush();
            fs.Close();
        }

        private static bool _macLogin(string mac)
        {
            // Same acceptance test as LoginByPassword, but the MAC and clientId travel as GET
            // query parameters.
            var gu = authUrl + "/api/login/mac?mac=" + mac + "&clientId=" + clientId;
            String rs = Guodao.Net.RESTful.Get(gu);
            var x = JsonConvert.DeserializeObject<GDUser>(rs);
            if (x != null && x.token != null && x.token != "" && x.role >= 65536)
            {
                user = x;
                return true;
            }
            else
                return false;
        }


    }
}
