/*
 * Encodes an image as JPEG and uploads it with one signed HTTP PUT, using the storage settings
 * that Context holds at the moment of the call. PutJpeg only converts the image and hands the
 * bytes to PutObject. PutObject builds the URL, signs the request, sends the body, and turns an
 * error reply into an exception that carries the server's text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace course_catcher_2020.runtime
{
    /// <summary>
    /// 上传图片到 Context 中 oss 设置所指的云存储：一次签名的 PUT
    /// </summary>
    public static class CloudStorage
    {
        /// <summary>
        /// 图片以 JPEG 上传
        /// </summary>
        public static void PutJpeg(string key, Image image)
        {
            using (var ms = new MemoryStream())
            {
                // The copy is re-encoded as JPEG, whatever format the source image had.
                new Bitmap(image).Save(ms, ImageFormat.Jpeg);
                PutObject(key, ms.ToArray(), "image/jpeg");
            }
        }

        public static void PutObject(string key, byte[] data, string contentType)
        {
            string bucket = Context.ossBucketName;
            string endPoint = Context.ossEndPoint;
            //本机或 IP 地址的存储用路径方式，否则用子域名方式
            string host = endPoint.Split(':')[0];
            IPAddress ip;
            // With endPoint "localhost:8080" the host part is "localhost", so the bucket goes into
            // the path; for a host name the bucket becomes the first label of the host instead.
            string url = host == "localhost" || IPAddress.TryParse(host, out ip)
                ? $"http://{endPoint}/{bucket}/{key}"
                : $"http://{bucket}.{endPoint}/{key}";

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "PUT";
            request.Date = DateTime.UtcNow;
            request.ContentType = contentType;
            //签名用请求中实际发出的 Date
            string date = request.Headers["Date"];
            // The empty second line is the Content-MD5 slot, unused here. The string has to match,
            // byte for byte, the one the server builds from the request, or the signature is
            // refused.
            string toSign = "PUT\n\n" + contentType + "\n" + date + "\n/" + bucket + "/" + key;
            string signature;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(Context.ossAccessKey)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign)));
            }

            request.Headers["Authorization"] = "OSS " + Context.ossAccessId + ":" + signature;
            // HttpWebRequest needs ContentLength set before GetRequestStream and rejects changing
            // it afterwards.
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // Only errors that came with a response are rewrapped; a failure with no response,
            // such as a refused connection, propagates as the original WebException.
            try
            {
                request.GetResponse().Close();
            }
            catch (WebException e) when (e.Response != null)
            {
                string body = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                throw new Exception(e.Message + " " + body, e);
            }
        }
    }
}
