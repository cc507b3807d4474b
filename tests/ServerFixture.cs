/*
 * xUnit builds one instance before the first test of the server collection and disposes it after
 * the last, so every class in the collection shares one server process and the static Root,
 * BaseUrl and Context values set here. OnDialog, Find and NewCard are imported by the tests with
 * using static.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace course_catcher_2020.Tests
{
    /// <summary>
    /// Starts stubs/server.py on a free port, points Context at it (oss settings from src/App.config),
    /// keeps ApplicationData in a temporary folder and signs the editor in.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public static string Root;
        public static string BaseUrl;
        private readonly Process server;

        public ServerFixture()
        {
            // Climbs from the output folder to the first ancestor that contains stubs/server.py,
            // and that folder becomes Root.
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "stubs", "server.py"))) Root = Path.GetDirectoryName(Root);
            // On Unix, ApplicationData resolves through XDG_CONFIG_HOME, so each run writes drafts
            // and saved inputs into a fresh temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "cc2020-tests-" + Guid.NewGuid()));

            // Port 0 lets the system pick a free port; the listener stops again so the server
            // process can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Root, "stubs", "server.py")}\" {port}") { UseShellExecute = false });
            BaseUrl = $"http://localhost:{port}";
            // Polls up to 100 times, 100 ms apart, until a known course answers; Get gives null
            // while the server is not yet listening.
            for (int i = 0; i < 100 && Guodao.Net.RESTful.Get(BaseUrl + "/course/C0001") == null; i++) Thread.Sleep(100);

            var settings = XDocument.Load(Path.Combine(Root, "src", "App.config")).Descendants("add")
                .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
            // saveUrl and teacherUrl were built from the default port, so they are reassigned
            // along with it.
            Context.port = port;
            Context.saveUrl = BaseUrl + "/course";
            Context.teacherUrl = BaseUrl + "/teacher";
            Context.authUrl = BaseUrl;
            Context.clientId = settings["clientId"];
            // A localhost endpoint makes PutObject use path-style URLs on this same server.
            Context.ossEndPoint = "localhost:" + port;
            Context.ossBucketName = settings["ossBucketName"];
            Context.ossAccessId = settings["ossAccessId"];
            Context.ossAccessKey = settings["ossAccessKey"];
            Context.ossCoursePictureRootPath = settings["ossCoursePictureRootPath"];
            Context.ossPersonPictureRootPath = settings["ossPersonPictureRootPath"];
            Assert.True(GdUserLogin.LoginByPassword("editor", "editor123"));
        }

        public void Dispose()
        {
            server.Kill();
        }

        /// <summary>
        /// Works the next shown dialog of type T from inside its modal loop (shared/RUNNING.md).
        /// </summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside a ShowDialog loop. It stops at the first visible T, so act runs once; if no
            // such dialog ever appears, it keeps ticking.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        public static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            // Also searches nested controls and takes the first match; a missing name throws
            // IndexOutOfRangeException.
            return (TControl)form.Controls.Find(name, true)[0];
        }

        public static CourseEntry NewCard()
        {
            // The user name set here is what the tests later read back as cb_user and edit_user.
            var card = new CourseEntry();
            card.SetUserName(Context.user.userId);
            return card;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
