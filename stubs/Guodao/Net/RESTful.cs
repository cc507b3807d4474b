// 替身：Guodao 工具库的 REST 调用（stand-in for the maker's own utility library; called members only）
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Guodao.Net
{
    public static class RESTful
    {
        /// <summary>
        /// GET，返回响应文本；请求失败时返回 null
        /// </summary>
        public static string Get(string url)
        {
            try
            {
                using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                {
                    return wc.DownloadString(url);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// POST，数据以 UTF-8 JSON 发送（所有调用处 json 都为 true）；失败时抛出异常
        /// </summary>
        public static string Post(string url, bool json, object data)
        {
            return send("POST", url, data);
        }

        /// <summary>
        /// PUT，数据以 UTF-8 JSON 发送（所有调用处 json 都为 true）；失败时抛出异常
        /// </summary>
        public static string Put(string url, bool json, object data)
        {
            return send("PUT", url, data);
        }

        private static string send(string method, string url, object data)
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                try
                {
                    return wc.UploadString(url, method, JsonConvert.SerializeObject(data));
                }
                catch (WebException e) when (e.Response != null)
                {
                    // 服务器返回的错误文本作为异常信息
                    string body = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                    throw new Exception(body != "" ? body : e.Message, e);
                }
            }
        }
    }
}
