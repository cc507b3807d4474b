namespace course_catcher_2020
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslTimer = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.新课程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewIxneRenCourse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenIxneRenRno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTempCourse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResource = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewResCatcher = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOldResCatcher = new System.Windows.Forms.ToolStripMenuItem();
            this.网站ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSchoolWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubjectWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAPCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.配置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAppConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.list_lastestinput = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTimer,
            this.tsslUser,
            this.tsslMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 1362);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 14, 0);
            this.statusStrip1.Size = new System.Drawing.Size(730, 36);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslTimer
            // 
            this.tsslTimer.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.tsslTimer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslTimer.Name = "tsslTimer";
            this.tsslTimer.Size = new System.Drawing.Size(28, 31);
            this.tsslTimer.Text = "0";
            // 
            // tsslUser
            // 
            this.tsslUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslUser.Name = "tsslUser";
            this.tsslUser.Size = new System.Drawing.Size(24, 31);
            this.tsslUser.Text = "-";
            // 
            // tsslMessage
            // 
            this.tsslMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Size = new System.Drawing.Size(24, 31);
            this.tsslMessage.Text = "-";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新课程ToolStripMenuItem,
            this.tsmiSave,
            this.tsmiResource,
            this.网站ToolStripMenuItem,
            this.配置ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(730, 42);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 新课程ToolStripMenuItem
            // 
            this.新课程ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewIxneRenCourse,
            this.tsmiOpenIxneRenRno,
            this.toolStripMenuItem2,
            this.tsmiTempCourse,
            this.toolStripMenuItem1,
            this.退出ToolStripMenuItem});
            this.新课程ToolStripMenuItem.Name = "新课程ToolStripMenuItem";
            this.新课程ToolStripMenuItem.Size = new System.Drawing.Size(81, 38);
            this.新课程ToolStripMenuItem.Text = "课程 ";
            // 
            // tsmiNewIxneRenCourse
            // 
            this.tsmiNewIxneRenCourse.Name = "tsmiNewIxneRenCourse";
            this.tsmiNewIxneRenCourse.Size = new System.Drawing.Size(429, 38);
            this.tsmiNewIxneRenCourse.Text = "新建MeTeL课程";
            this.tsmiNewIxneRenCourse.Click += new System.EventHandler(this.tsmiNewIxneRenCourse_Click);
            // 
            // tsmiOpenIxneRenRno
            // 
            this.tsmiOpenIxneRenRno.Name = "tsmiOpenIxneRenRno";
            this.tsmiOpenIxneRenRno.Size = new System.Drawing.Size(429, 38);
            this.tsmiOpenIxneRenRno.Text = "打开剪切板中的MeTeL课程号";
            this.tsmiOpenIxneRenRno.Click += new System.EventHandler(this.tsmiOpenIxneRenRno_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(426, 6);
            // 
            // tsmiTempCourse
            // 
            this.tsmiTempCourse.Name = "tsmiTempCourse";
            this.tsmiTempCourse.Size = new System.Drawing.Size(429, 38);
            this.tsmiTempCourse.Text = "上一次编辑中的课程";
            this.tsmiTempCourse.Click += new System.EventHandler(this.tsmiTempCourse_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(426, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(429, 38);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSave.Size = new System.Drawing.Size(154, 38);
            this.tsmiSave.Text = "保存(Ctrl-S)";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiResource
            // 
            this.tsmiResource.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewResCatcher,
            this.tsmiOldResCatcher});
            this.tsmiResource.Name = "tsmiResource";
            this.tsmiResource.Size = new System.Drawing.Size(74, 38);
            this.tsmiResource.Text = "资源";
            this.tsmiResource.Click += new System.EventHandler(this.tsmiResource_Click);
            // 
            // tsmiNewResCatcher
            // 
            this.tsmiNewResCatcher.Name = "tsmiNewResCatcher";
            this.tsmiNewResCatcher.Size = new System.Drawing.Size(256, 38);
            this.tsmiNewResCatcher.Text = "新版资源工具";
            this.tsmiNewResCatcher.Click += new System.EventHandler(this.tsmiNewResCatcher_Click);
            // 
            // tsmiOldResCatcher
            // 
            this.tsmiOldResCatcher.Name = "tsmiOldResCatcher";
            this.tsmiOldResCatcher.Size = new System.Drawing.Size(256, 38);
            this.tsmiOldResCatcher.Text = "旧版资源工具";
            this.tsmiOldResCatcher.Click += new System.EventHandler(this.tsmiOldResCatcher_Click);
            // 
            // 网站ToolStripMenuItem
            // 
            this.网站ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSchoolWeb,
            this.tsmiSubjectWeb,
            this.tsmiAPCategory});
            this.网站ToolStripMenuItem.Name = "网站ToolStripMenuItem";
            this.网站ToolStripMenuItem.Size = new System.Drawing.Size(74, 38);
            this.网站ToolStripMenuItem.Text = "网站";
            // 
            // tsmiSchoolWeb
            // 
            this.tsmiSchoolWeb.Name = "tsmiSchoolWeb";
            this.tsmiSchoolWeb.Size = new System.Drawing.Size(268, 38);
            this.tsmiSchoolWeb.Text = "学校";
            this.tsmiSchoolWeb.Click += new System.EventHandler(this.tsmiSchoolWeb_Click);
            // 
            // tsmiSubjectWeb
            // 
            this.tsmiSubjectWeb.Name = "tsmiSubjectWeb";
            this.tsmiSubjectWeb.Size = new System.Drawing.Size(268, 38);
            this.tsmiSubjectWeb.Text = "院系.专题.学科";
            this.tsmiSubjectWeb.Click += new System.EventHandler(this.tsmiSubjectWeb_Click);
            // 
            // tsmiAPCategory
            // 
            this.tsmiAPCategory.Name = "tsmiAPCategory";
            this.tsmiAPCategory.Size = new System.Drawing.Size(268, 38);
            this.tsmiAPCategory.Text = "AP分类";
            this.tsmiAPCategory.Click += new System.EventHandler(this.tsmiAPCategory_Click);
            // 
            // 配置ToolStripMenuItem
            // 
            this.配置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelectServer,
            this.tsmiAppConfig});
            this.配置ToolStripMenuItem.Name = "配置ToolStripMenuItem";
            this.配置ToolStripMenuItem.Size = new System.Drawing.Size(74, 38);
            this.配置ToolStripMenuItem.Text = "配置";
            // 
            // tsmiSelectServer
            // 
            this.tsmiSelectServer.Name = "tsmiSelectServer";
            this.tsmiSelectServer.Size = new System.Drawing.Size(280, 38);
            this.tsmiSelectServer.Text = "选择就近服务器";
            // 
            // tsmiAppConfig
            // 
            this.tsmiAppConfig.Name = "tsmiAppConfig";
            this.tsmiAppConfig.Size = new System.Drawing.Size(280, 38);
            this.tsmiAppConfig.Text = "应用程序配置";
            this.tsmiAppConfig.Click += new System.EventHandler(this.tsmiAppConfig_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Location = new System.Drawing.Point(0, 39);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(730, 38);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.list_lastestinput);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 1084);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(730, 278);
            this.panel1.TabIndex = 7;
            // 
            // list_lastestinput
            // 
            this.list_lastestinput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.list_lastestinput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_lastestinput.GridLines = true;
            this.list_lastestinput.HideSelection = false;
            this.list_lastestinput.Location = new System.Drawing.Point(0, 0);
            this.list_lastestinput.Margin = new System.Windows.Forms.Padding(6);
            this.list_lastestinput.Name = "list_lastestinput";
            this.list_lastestinput.Size = new System.Drawing.Size(730, 278);
            this.list_lastestinput.TabIndex = 0;
            this.list_lastestinput.UseCompatibleStateImageBehavior = false;
            this.list_lastestinput.View = System.Windows.Forms.View.Details;
            this.list_lastestinput.DoubleClick += new System.EventHandler(this.list_lastestinput_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "最近输入";
            this.columnHeader1.Width = 385;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.Indent = 24;
            this.treeView1.ItemHeight = 20;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(0, 42);
            this.treeView1.Margin = new System.Windows.Forms.Padding(6);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(730, 1042);
            this.treeView1.TabIndex = 8;
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 1398);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "课程采集2020";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem 新课程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiResource;
        private System.Windows.Forms.ToolStripMenuItem 网站ToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView list_lastestinput;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripStatusLabel tsslUser;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewIxneRenCourse;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenIxneRenRno;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubjectWeb;
        private System.Windows.Forms.ToolStripMenuItem tsmiAPCategory;
        private System.Windows.Forms.ToolStripMenuItem tsmiTempCourse;
        private System.Windows.Forms.ToolStripStatusLabel tsslMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripStatusLabel tsslTimer;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewResCatcher;
        private System.Windows.Forms.ToolStripMenuItem tsmiSchoolWeb;
        private System.Windows.Forms.ToolStripMenuItem tsmiOldResCatcher;
        private System.Windows.Forms.ToolStripMenuItem 配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectServer;
        private System.Windows.Forms.ToolStripMenuItem tsmiAppConfig;
    }
}
