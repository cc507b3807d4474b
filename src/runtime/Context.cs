/*
 * Process-wide settings kept as public static fields with no locking; any code may reassign them,
 * and readers such as CloudStorage.PutObject use the current values on each call.
 */
using course_catcher_2020.models;
using System.Collections.Generic;

namespace course_catcher_2020.runtime
{
    /// <summary>
    /// 运行时的全局设置：当前用户、服务器地址、网页和云存储的配置（由 Form1.initApp 从 App.config 读入）
    /// </summary>
    public static class Context
    {
        #region 用户
        /// <summary>
        /// Stays null until sign-in assigns it; code that reads user.userId, like the tests'
        /// NewCard, needs a signed-in user first.
        /// </summary>
        public static GDUser user = null;
        #endregion

        #region 服务器
        public static string server = "localhost";
        public static int port = 8080;
        /// <summary>
        /// Both URLs are built once, when the class initializes, from the default server and port.
        /// Changing server or port later leaves them as they were, so the test fixture sets them as
        /// well.
        /// </summary>
        public static string saveUrl = $"http://{server}:{port}/course";
        public static string teacherUrl = $"http://{server}:{port}/teacher";
        public static List<string> servers = new List<string>();
        #endregion

        #region 登录
        public static string clientId = "";
        public static string authUrl = "";
        #endregion

        #region 选择网页
        public static string schoolSelectPage = "";
        public static string apSelectPage = "";
        public static string subjectSelectPage = "";
        #endregion

        #region 云存储
        public static string ossBucketName = "";
        public static string ossEndPoint = "";
        public static string ossAccessId = "";
        public static string ossAccessKey = "";
        public static string ossPersonPictureRootPath = "";
        public static string ossCoursePictureRootPath = "";
        #endregion
    }
}
