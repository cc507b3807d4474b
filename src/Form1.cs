/*
 * Runs the main course-editing window: it reads app settings into the shared Context, requires a
 * successful login, then shows one CourseEntry as a flat tree with one node per showable field.
 * Tree clicks, label edits, drags and recent-input picks write back through
 * CourseEntry.SetFieldValue or its click hooks, and reBindEntityToTree then copies the entry's
 * values back onto the nodes. A BackgroundWorker loops on an HttpListener at localhost:3400 and
 * sends each request path to the UI thread through ReportProgress, where it becomes either a
 * refresh or a CourseEntry.WebClickEvent call. Window position and size are saved on ResizeEnd and
 * restored at load.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using Guodao;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace course_catcher_2020
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Command-line arguments passed from the second constructor; when present, the first
        /// element is loaded as the course number.
        /// </summary>
        private string[] args = null;
        /// <summary>
        /// The course being edited; the tree shows this entry, and loading, restoring or creating a
        /// course replaces the whole instance rather than clearing it.
        /// </summary>
        private CourseEntry courseEntry = new CourseEntry();


        /// <summary>
        /// Last node the user clicked, dropped on or double-clicked; each of those handlers sets it
        /// alongside treeView1.SelectedNode.
        /// </summary>
        TreeNode current_node = null;

        /// <summary>
        /// Static, so the HTTP loop in BackgroundWorker1_DoWork blocks on this same listener that
        /// Form1_Load starts.
        /// </summary>
        public static HttpListener httpListener;
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Seconds counted by timer1 since the last successful save; tsmiSave_Click sets it back to
        /// 0.
        /// </summary>
        int savePassedSecond = 0;
        /// <summary>
        /// Set by treeView1_MouseDown and read by treeView1_DoubleClick, because DoubleClick's
        /// EventArgs carries no cursor position.
        /// </summary>
        private Point mouseDownPoint = new Point();

        public Form1()
        {
            InitializeComponent();
        }

        public Form1(string[] args) : this()
        {
            this.args = args;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Shown in the title when deploymentVersion throws, so the title becomes e.g.
            // "课程采集2020 - 未知版本".
            string version = "未知版本";
            try
            {
                version = deploymentVersion();
            }
            catch (Exception ee)
            {
            }
            Text = Text + " - " + version;

            // Settings go into Context before the login dialog opens.
            initApp();

            var login = new frmLogin();
            // Closing or cancelling the login ends the process with exit code 1 before any course
            // is bound or the listener is started.
            if (login.ShowDialog() != DialogResult.OK)
            {
                Environment.Exit(1);
            }
            // The null-conditional reads keep a missing user from throwing; the label then reads
            // "(,)".
            tsslUser.Text = Context.user?.nickname + "(" + Context.user?.userId + "," + Context.user?.from + ")";
            if (args != null && args.Length > 0)
            {
                // Only the first argument is used, trimmed, as the course number; Load's result is
                // not checked here, so the entry is bound whatever it returns.
                string rno = args[0].Trim();
                var entity = new CourseEntry();
                entity.SetUserName(Context.user?.userId);
                entity.Load(rno);
                bindEntityToTree(entity);
            }
            else
            {
                // With no arguments the form starts on a blank course, the same as choosing the
                // new-course menu item.
                tsmiNewIxneRenCourse_Click(null, null);
            }

            backgroundWorker1 = new BackgroundWorker();
            // Progress reporting is the only channel from the listener thread back to the UI
            // thread; the worker never completes.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += BackgroundWorker1_ProgressChanged;
            httpListener = new HttpListener();
            httpListener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
            // Requests from pages opened by this program (for example through Shell.Open) arrive
            // here and become commands in BackgroundWorker1_ProgressChanged.
            httpListener.Prefixes.Add(@"http://localhost:3400/");
            httpListener.Start();
            // Start must come before RunWorkerAsync, since DoWork immediately calls GetContext on
            // the listener.
            backgroundWorker1.RunWorkerAsync();

            reloadPosition();

            tsslMessage.Text = "ok";
        }

        // 单独的方法：没有 ClickOnce 部署类型的运行环境（如 Mono）在调用时抛出异常，由上面的 catch 接住
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string deploymentVersion()
        {
            return System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
        }

        private void initApp()
        {
            // Each setting overrides the Context value only when the key exists and is non-empty;
            // readConfigValue maps a missing key to "".
            var value = readConfigValue("server");
            if (value != "")
            {
                Context.server = value;
                // Both URLs are rebuilt here with the current Context.port and again after a
                // configured port is read, so server and port can be set in either combination.
                Context.saveUrl = $"http://{Context.server}:{Context.port}/course";
                Context.teacherUrl = $"http://{Context.server}:{Context.port}/teacher";
            }
            value = readConfigValue("port");
            if (value != "")
            {
                int port = 0;
                // A non-numeric port such as "abc" fails TryParse and leaves both Context.port and
                // the URLs unchanged.
                if (int.TryParse(value, out port))
                {
                    Context.port = port;
                    Context.saveUrl = $"http://{Context.server}:{Context.port}/course";
                    Context.teacherUrl = $"http://{Context.server}:{Context.port}/teacher";
                }
            }
            value = readConfigValue("clientId");
            if (value != "")
            {
                Context.clientId = value;
            }
            value = readConfigValue("authUrl");
            if (value != "")
            {
                Context.authUrl = value;
            }
            value = readConfigValue("schoolSelectPage");
            if (value != "")
            {
                Context.schoolSelectPage = value;
            }
            value = readConfigValue("apSelectPage");
            if (value != "")
            {
                Context.apSelectPage = value;
            }
            value = readConfigValue("subjectSelectPage");
            if (value != "")
            {
                Context.subjectSelectPage = value;
            }
            value = readConfigValue("ossBucketName");
            if (value != "")
            {
                Context.ossBucketName = value;
            }
            value = readConfigValue("ossEndPoint");
            if (value != "")
            {
                Context.ossEndPoint = value;
            }
            value = readConfigValue("ossAccessId");
            if (value != "")
            {
                Context.ossAccessId = value;
            }
            value = readConfigValue("ossAccessKey");
            if (value != "")
            {
                Context.ossAccessKey = value;
            }
            value = readConfigValue("ossPersonPictureRootPath");
            if (value != "")
            {
                Context.ossPersonPictureRootPath = value;
            }
            value = readConfigValue("ossCoursePictureRootPath");
            if (value != "")
            {
                Context.ossCoursePictureRootPath = value;
            }
            // The active server is always the first entry of the server list and menu, before any
            // configured alternates.
            Context.servers.Add(Context.server);
            value = readConfigValue("otherServers");
            if (value != "")
            {
                // Commas and semicolons both separate entries; e.g. "a, b;a" becomes "a", " b",
                // "a", which after trimming and the duplicate check adds only a and b.
                var sps = value.Replace(",", ";").Split(';');
                foreach (var s in sps)
                {
                    if (s.Trim() != "" && !Context.servers.Contains(s.Trim()))
                    {
                        Context.servers.Add(s.Trim());
                    }
                }
            }
            // Builds one checkable submenu item per server, checking the one matching
            // Context.server; all share the same click handler.
            foreach (var s in Context.servers)
            {
                var subMenuItem = new ToolStripMenuItem(s);
                if (s == Context.server)
                {
                    subMenuItem.Checked = true;
                }
                subMenuItem.Click += serverSubMenuItem_Click;
                tsmiSelectServer.DropDownItems.Add(subMenuItem);
            }
        }

        private void serverSubMenuItem_Click(object sender, EventArgs e)
        {
            // Unchecks every item first so exactly the clicked server ends up checked.
            var ml = tsmiSelectServer.DropDownItems;
            for (int i = 0; i < ml.Count; i++)
            {
                var item = ml[i] as ToolStripMenuItem;
                item.Checked = false;
            }
            var selected = sender as ToolStripMenuItem;
            Context.server = selected.Text;
            selected.Checked = true;
            // The URLs are rebuilt with the existing port; only the host changes.
            Context.saveUrl = $"http://{Context.server}:{Context.port}/course";
            Context.teacherUrl = $"http://{Context.server}:{Context.port}/teacher";
        }

        private string readConfigValue(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null)
            {
                value = "";
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the tree from scratch; the image list is filled in a first pass so each node's
        /// ImageKey, equal to its field name, resolves when the node is added in the second.
        /// </summary>
        private void bindEntityToTree(CourseEntry entity)
        {
            treeView1.Nodes.Clear();
            var imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(25, 14);
            var cfs = entity.ShowableFields();
            cfs.ForEach(f =>
            {
                imageList.Images.Add(f.name, f.img);
            });
            treeView1.ImageList = imageList;
            cfs.ForEach(f =>
            {
                var node = new TreeNode();
                // The node Name is the field name; reBindEntityToTree and all handlers look fields
                // up by this name.
                node.Name = f.name;
                node.Text = f.value?.ToString();
                node.ImageKey = f.name;
                node.SelectedImageKey = f.name;
                treeView1.Nodes.Add(node);
            });
            // The entity becomes current only after its nodes are in place.
            courseEntry = entity;
        }

        private void tsmiNewIxneRenCourse_Click(object sender, EventArgs e)
        {
            var entity = new CourseEntry();
            entity.SetUserName(Context.user?.userId);
            bindEntityToTree(entity);
        }

        private void tsmiOpenIxneRenRno_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsData(DataFormats.Text))
                {
                    // The clipboard text is taken whole as the course number; a new entry is
                    // created before Load runs.
                    object obj = Clipboard.GetData(DataFormats.Text);
                    courseEntry = new CourseEntry();
                    courseEntry.SetUserName(Context.user?.userId);
                    // The tree is refreshed only when Load reports success.
                    if (courseEntry.Load(obj.ToString()))
                    {
                        reBindEntityToTree();
                    }
                }
                else
                {
                    MessageBox.Show("剪贴板中不包含课程号");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("出错: " + ex.Message);
            }
        }

        /// <summary>
        /// With nodeName set, only the node whose name matches case-insensitively gets nodeText;
        /// with no arguments, every node is refreshed from the field of the same name in
        /// courseEntry.
        /// </summary>
        private void reBindEntityToTree(string nodeName = "", string nodeText = "")
        {
            foreach (TreeNode node in treeView1.Nodes)
            {
                var name = node.Name;
                if (nodeName.IsNotEmpty())
                {
                    if (node.Name.ToLower() == nodeName.ToLower())
                    {
                        node.Text = nodeText;
                    }
                }
                else
                {
                    var f = courseEntry.GetField(name);
                    if (f == null)
                    {
                        // Nodes whose name has no field in the current entry keep their old text.
                        continue;
                    }
                    else
                    {
                        var dis = f.showValue;
                        object val = f.value;
                        // A display value takes precedence for the text, and the raw value goes
                        // into Tag; when there is no display value the raw value's text is shown
                        // and Tag is left as it was.
                        if (dis != null)
                        {
                            node.Text = dis;
                            node.Tag = val;
                        }
                        else
                        {
                            node.Text = val?.ToString();
                        }
                    }
                }
            }
        }

        private void tsmiTempCourse_Click(object sender, EventArgs e)
        {
            courseEntry = new CourseEntry();
            courseEntry.SetUserName(Context.user?.userId);
            // RestoreTemp fills the new entry with the last in-progress course, and the existing
            // nodes are then updated in place.
            courseEntry.RestoreTemp();
            reBindEntityToTree();
        }

        private void tsmiSave_Click(object sender, EventArgs e)
        {
            // Recent inputs are saved before the course, regardless of whether the course save
            // succeeds.
            LastInput.Save();
            var msg = courseEntry.Save();
            // A non-empty message from Save is treated as a failure and shown; an empty one counts
            // as success and restarts the seconds counter.
            if (msg.IsNotEmpty())
            {
                MessageBox.Show(msg);
            }
            else
            {
                tsslMessage.Text = "保存成功";
                timer1.Enabled = true;
                savePassedSecond = 0;
            }
        }

        private void tsmiResource_Click(object sender, EventArgs e)
        {
        }

        private void tsmiNewResCatcher_Click(object sender, EventArgs e)
        {
            // A null rno turns into an empty string in the interpolation, giving a URL that ends
            // in the slash.
            Shell.Open($"http://localhost:3399/IxneRenResCatcher/{ courseEntry.GetFieldValue("rno")}");
        }

        private void tsmiSubjectWeb_Click(object sender, EventArgs e)
        {
            try
            {
                var path = Context.subjectSelectPage;
                // An empty page setting means the menu item does nothing.
                if (path != "")
                {
                    Shell.Open(path);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("打开学校列表网站时出错：" + ee.Message);
            }
        }

        private void tsmiAPCategory_Click(object sender, EventArgs e)
        {
            try
            {
                var path = Context.apSelectPage;
                if (path != "")
                {
                    Shell.Open(path);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("打开AP分类列表网站时出错：" + ee.Message);
            }
        }

        private void list_lastestinput_DoubleClick(object sender, EventArgs e)
        {
            // Requires a selected field node, and the rno field is never overwritten from the
            // recent-input list.
            if (treeView1.SelectedNode == null) return;
            if (treeView1.SelectedNode.Name.ToLower() == "rno") return;
            string value = "";
            if (list_lastestinput.SelectedItems.Count > 0)
            {
                // With no list item selected, value stays "" and the field is set to an empty
                // string.
                value = list_lastestinput.SelectedItems[0].Text;
            }
            courseEntry.SetFieldValue(treeView1.SelectedNode.Name, value, "last");
            reBindEntityToTree();
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            var label = e.Label;
            // Label is null when the edit is cancelled or the text is unchanged, and then nothing
            // is written; on a real edit the node keeps the typed text without a rebind.
            if (label == null) return;
            courseEntry.SetFieldValue(e.Node.Name, e.Label, "edit");
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView1.SelectedNode = e.Node;
            current_node = e.Node;
            // Fills the recent-input list with the stored history for this field name, replacing
            // whatever the previous node showed.
            var l = LastInput.GetValue(e.Node.Name);
            list_lastestinput.Items.Clear();
            foreach (var i in l)
            {
                var item = new ListViewItem();
                item.Text = i;
                list_lastestinput.Items.Add(item);
            }
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates are in screen space and must be converted to tree-client space
            // before hit-testing.
            Point po = treeView1.PointToClient(new Point(e.X, e.Y));
            TreeNode node = treeView1.GetNodeAt(po);
            if (node == null) return;
            current_node = node;
            treeView1.SelectedNode = node;
            // The whole IDataObject is passed on, so CourseEntry decides how to read the dropped
            // string or node.
            courseEntry.SetFieldValue(node.Name, e.Data, "drop");
            reBindEntityToTree();
        }

        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // Only string or TreeNode payloads show the copy cursor; anything else is refused
            // before DragDrop can fire.
            if (e.Data.GetDataPresent(DataFormats.StringFormat) || e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            // Hit-tests at the position saved by the preceding MouseDown.
            var selNode = treeView1.GetNodeAt(mouseDownPoint);
            if (selNode == null) return;
            current_node = selNode;
            treeView1.SelectedNode = selNode;
            var field = courseEntry.GetField(selNode.Name);
            // Fields flagged HideMainWhenDoubleClick hide this window while DoubleClickNode runs;
            // Show runs afterwards in every case.
            if (field != null && field.HideMainWhenDoubleClick)
            {
                Hide();
            }
            courseEntry.DoubleClickNode(selNode);
            Show();
            reBindEntityToTree();
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPoint = new Point(e.X, e.Y);
            var selNode = treeView1.GetNodeAt(mouseDownPoint);
            if (selNode != null)
            {
                current_node = selNode;
                treeView1.SelectedNode = selNode;
                // Only the right button calls RightClickNode, but any button on a node triggers a
                // full rebind.
                if (e.Button == MouseButtons.Right) courseEntry.RightClickNode(selNode);
                reBindEntityToTree();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            savePassedSecond++;
            tsslTimer.Text = savePassedSecond.ToString();
            // Pumps pending messages so the status label repaints on each one-second tick.
            Application.DoEvents();
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd is also raised when the user finishes dragging the window, so position
            // changes are saved here too.
            saveUI();
        }

        private void saveUI()
        {
            var ps = new PoseSize();
            ps.pos = Location;
            ps.size = Size;
            // Saved under the same key that reloadPosition reads.
            PoseSize.SavePosSize(ps, "CourseCatcher");
        }


        private void Form1_Move(object sender, EventArgs e)
        {

        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                string cmd = "";
                // Blocks until the next request; the loop answers one request at a time and never
                // exits.
                HttpListenerContext context = httpListener.GetContext();
                context.Response.StatusCode = 200;
                string query = context.Request.RawUrl.TrimStart('/');
                // Browser favicon requests leave cmd as "", which still reaches ProgressChanged
                // and splits into a single empty segment.
                if (!query.ToLower().EndsWith("favicon.ico"))
                {
                    // E.g. "/item%2Fa/b%20c" gives "item/a/b c" after decoding, which
                    // ProgressChanged splits into "item", "a" and "b c".
                    cmd = HttpUtility.UrlDecode(query, Encoding.UTF8);
                }
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                {
                    // The reply page tells the user the program is running and closes its own tab
                    // after 1 ms.
                    writer.WriteLine(@"<html><head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8""/><title></title></head><body>");
                    writer.WriteLine($"<div>Program ({context.Request.Url.GetLeftPart(UriPartial.Authority)}) is RUNNING, Please Close Me.</div>");
                    writer.WriteLine(@"<script type=""text/javascript"">setTimeout(function(){window.close();},1);</script>");
                    writer.WriteLine(@"</body></html>");
                }
                // Hands the command to the UI thread, where ProgressChanged can touch the form and
                // courseEntry.
                backgroundWorker1.ReportProgress(100, cmd);
            }
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var argsStr = e.UserState.ToString();
            try
            {
                var argsM = argsStr.Split('/');
                // A first segment of "refresh", in any case, only redraws the tree; every other
                // command goes to courseEntry with all its segments.
                if (argsM.Length > 0 && argsM[0].ToLower() == "refresh")
                {
                    reBindEntityToTree();
                }
                else
                {
                    courseEntry.WebClickEvent(argsM);
                }
            }
            catch (Exception ee)
            {
                // Errors from a command are shown rather than thrown, and the tree is still
                // rebound below.
                MessageBox.Show("处理网页点击时出错：" + ee.Message);
            }
            reBindEntityToTree();
        }

        private void reloadPosition()
        {
            var ps = PoseSize.GetPosSize("CourseCatcher");
            if (ps != null)
            {
                // Manual start position is needed so the saved location is not overridden by
                // CenterScreen.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = ps.pos;
                this.Size = ps.size;
            }
        }

        private void tsmiSchoolWeb_Click(object sender, EventArgs e)
        {
            try
            {
                var path = Context.schoolSelectPage;
                if (path != "")
                {
                    Shell.Open(path);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("打开学校列表网站时出错：" + ee.Message);
            }
        }

        /// <summary>
        /// Checks each PATH directory in order and returns the first full path that exists; if none
        /// exists, it shows every path tried, one per line, and returns "".
        /// </summary>
        string findExecutePath(string name)
        {
            var empty = new List<string>();
            string pathString = Environment.GetEnvironmentVariable("PATH");
            var sp = pathString.Split(Path.PathSeparator);
            foreach (var d in sp)
            {
                var f = Path.Combine(d, name);
                if (File.Exists(f))
                {
                    return f;
                }
                empty.Add(f);
            }
            var es = empty.Join("\r\n");
            MessageBox.Show(es);
            return "";
        }

        private static string quoteArgument(string value)
        {
            // Embedded quotes are removed, and trailing backslashes are doubled so they do not
            // escape the closing quote; e.g. C:\dir\ has 1 trailing backslash and becomes
            // "C:\dir\\", which the receiving program reads back as C:\dir\.
            value = (value ?? "").Replace("\"", "");
            int trailing = value.Length - value.TrimEnd('\\').Length;
            return "\"" + value + new string('\\', trailing) + "\"";
        }

        private void tsmiOldResCatcher_Click(object sender, EventArgs e)
        {
            string rescatcher = "ResCatcher.exe";
            var rescatcherpath = findExecutePath(rescatcher);
            if (rescatcherpath != "")
            {
                // Arguments are the quoted user id, the fixed word ixneren_course and the quoted
                // course number; a null rno becomes "".
                var args = quoteArgument(Context.user.userId) + " ixneren_course " + quoteArgument(courseEntry.GetFieldValue("rno")?.ToString());
                try
                {
                    Process.Start(rescatcherpath, args);
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
            }
            else
            {
                MessageBox.Show("没有找到 " + rescatcher + " 文件");
            }
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiAppConfig_Click(object sender, EventArgs e)
        {
            // Opens the program's own startup folder, where its configuration file sits.
            var path = Application.StartupPath;
            Shell.Open(path);
        }
    }

}
