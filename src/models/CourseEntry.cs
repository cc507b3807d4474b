/*
 * Keeps a course record as an ordered list of CommonField objects and lets a user edit it through
 * tree nodes, context menus and web clicks. The list is built with defaults by the constructor, or
 * rebuilt from a Course by init, which Load calls after fetching JSON from the server. Every edit
 * goes through SetFieldValue, which asks fieldMiddleWare for the entries to write, applies
 * overwrite and character-filter rules, records each value in LastInput and caches the whole card
 * with TempSave; RestoreTemp reads that cache back. Save runs checkFormat and then sends the
 * editable non-empty fields with POST for a new record or PUT for an existing one, returning an
 * empty string on success.
 */
using Guodao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace course_catcher_2020.models
{
    /// <summary>
    /// Course card component; its Fields list is the shared state that every method reads and
    /// writes, and init replaces the list object, so a list obtained earlier from GetAllFields no
    /// longer reflects the card afterwards.
    /// </summary>
    public class CourseEntry
    {
        //用户名（编辑人）
        private string username = "";

        //字段
        private List<CommonField> Fields = new List<CommonField>();

        #region 1 结构方法和初始化
        //构造函数
        public CourseEntry()
        {
            //课程号
            string xRNO = System.Guid.NewGuid().ToString();

            //field_definition
            //(ID, [CourseName], [Rno], [CourseNo], [TeachingTime], [DateString], [CourseLevel], [BigCate], [Description],
            //[Instructor], [CoInstructor], [Assistant], [schoolId], [depId], [depname], [DbName], [Category], [hasCloudPhoto],
            //[lang], [Memo], [RefPage], [cb_user], [cb_time], [edit_user], [edit_time], [Description_translate]
            Fields.Add(new CommonField("id", 0, null, false, false));
            // A new card gets a fresh GUID as its course number. The order of these Add calls is
            // the order in which GetAllFields and ShowableFields return the fields.
            Fields.Add(new CommonField("rno", xRNO, "RNO"));
            Fields.Add(new CommonField("coursename", "", "名称"));
            Fields.Add(new CommonField("coursenamecn", "", "译名"));
            Fields.Add(new CommonField("courseno", "", "编号"));
            Fields.Add(new CommonField("teachingtime", "", "授时"));
            //以下6个字段不能更改，否则和前台查询等操作相关的位置需要重新修改
            Fields.Add(new CommonField("strtime", "", "时码") { must_value = true, must_match_format = true, reg = new Regex(@"^\d{8}$") });
            // The default 0 does not match the four-digit rule, so Save refuses a new card until a
            // year is entered or derived from teachingtime, e.g. teachingtime "Spring 2018" sets
            // year 2018.
            Fields.Add(new CommonField("year", 0, "年份") { data_type = "int", must_value = true, must_match_format= true, reg = new Regex(@"^\d{4}$") });
            Fields.Add(new CommonField("courselevel", "不限", "级别"));
            // The menu of allowed categories for this field is attached later by
            // setContextMenuStrip.
            CommonField bigCateFld =new CommonField("bigcate", "未分类", "分类");
            Fields.Add(bigCateFld);
            // With anti_invalid_char off, SetFieldValue stores the trimmed text without passing it
            // through Operate.AntiInvalidChar.
            CommonField descriptionFld = new CommonField("description", "", "简介");
            descriptionFld.anti_invalid_char = false;//这个字段禁止过滤
            Fields.Add(descriptionFld);
            CommonField description_translateFld = new CommonField("description_translate", "", "中简");
            description_translateFld.anti_invalid_char = false;
            Fields.Add(description_translateFld);
            Fields.Add(new CommonField("instructor", "", "主讲"));
            Fields.Add(new CommonField("coinstructor", "", "合讲"));
            Fields.Add(new CommonField("assistant", "", "助教"));
            // School and department default to 1; WebClickEvent also falls back to 1 when the
            // clicked id is not a number.
            CommonField schoolidFld = new CommonField("schoolid", 1, "学校");
            schoolidFld.data_type = "int";
            Fields.Add(schoolidFld);
            CommonField depidFld = new CommonField("depid", 1, "院系");
            depidFld.data_type = "int";
            Fields.Add(depidFld);
            CommonField depnameFld = new CommonField("depname", "", "系名");
            Fields.Add(depnameFld);
            Fields.Add(new CommonField("dbname", "", "专题"));
            CommonField categoryFld= new CommonField("category", "", "学科");
            categoryFld.must_value = true;//这2个字段不能更改，否则和前台查询等操作相关的位置需要重新修改
            categoryFld.must_match_format = true;
            // Two to six digits: "07" and "080901" pass, while "7" or "1234567" make Save fail;
            // must_value also makes Save refuse an empty value.
            categoryFld.reg = new Regex(@"^\d{2,6}$", RegexOptions.IgnoreCase);
            Fields.Add(categoryFld);
            CommonField category2Fld = new CommonField("category2", "", "科2");
            category2Fld.must_value = false;//这2个字段不能更改，否则和前台查询等操作相关的位置需要重新修改
            category2Fld.must_match_format = false;
            // category2 has the same pattern, but with must_match_format off checkFormat never
            // tests it, so any value or none is accepted.
            category2Fld.reg = new Regex(@"^\d{2,6}$", RegexOptions.IgnoreCase);
            Fields.Add(category2Fld);
            // Double-clicking this field opens the photo dialog; the flag is set again by
            // setDefaultProperties.
            CommonField hasCloudPhotoFld = new CommonField("hascloudphoto", 0, "云图");
            hasCloudPhotoFld.HideMainWhenDoubleClick = true;
            hasCloudPhotoFld.data_type = "int";
            Fields.Add(hasCloudPhotoFld);
            Fields.Add(new CommonField("lang", "", "语种"));
            Fields.Add(new CommonField("memo", "", "备注"));
            Fields.Add(new CommonField("refpage", "", "来源"));
            CommonField isAPRelFld = new CommonField("is_ap_rel", 0, "预关");
            isAPRelFld.data_type = "int";//此处不要去掉，否则转换为json的时候，数字会变为字符串，造成所有课程都要更改
            Fields.Add(isAPRelFld);
            Fields.Add(new CommonField("ap_category", "", "预类"));
            // These four audit fields are filled by Save: cb_user and cb_time for a new record,
            // edit_user and edit_time for an update.
            Fields.Add(new CommonField("cb_user", "", null, true, false));
            // new DateTime() is DateTime.MinValue, the placeholder until Save stores the real
            // time.
            Fields.Add(new CommonField("cb_time", new DateTime(), null, true, false));
            Fields.Add(new CommonField("edit_user", "", null, true, false));
            Fields.Add(new CommonField("edit_time", new DateTime(), null, true, false));

            // Both setup steps walk the current Fields list, so they must run after every field
            // has been added.
            setContextMenuStrip();
            setDefaultProperties();
            LastInput.initLastInput(this.GetComponentName());
        }
        
        /// <summary>
        /// 根据传入参数初始化卡片
        /// </summary>
        /// <param name="o">参数，可以是课程数据。不同的组件可传不同类型的参数</param>
        public void init(Object o)
        {
            //1 转换为课程数据
            Course crs = o as Course;
            // The current user id is written into the Course before its values are copied, so the
            // edit_user field starts with it.
            crs.edit_user = runtime.Context.user.userId;//更改最后编辑人

            //2 从课程数据恢复卡片上的内容
            Fields = new List<CommonField>();
            // The list is rebuilt with the same names in the same order as the constructor, so
            // every earlier field object, including its menu, is dropped, and the menus are
            // created again below.
            Fields.Add(new CommonField("id", crs.id, null, false, false));
            Fields.Add(new CommonField("rno", crs.rno, "RNO", false));
            Fields.Add(new CommonField("coursename", crs.coursename, "名称", defaultValue:""));
            Fields.Add(new CommonField("coursenamecn", crs.coursenamecn, "译名", defaultValue: ""));
            Fields.Add(new CommonField("courseno", crs.courseno, "编号", defaultValue: ""));
            Fields.Add(new CommonField("teachingtime", crs.teachingtime, "授时", defaultValue: ""));
            Fields.Add(new CommonField("strtime", crs.strtime, "时码", defaultValue: "00000000") { must_value = true, must_match_format = true, reg = new Regex(@"^\d{8}$") });
            Fields.Add(new CommonField("year", crs.year, "年份", defaultValue: 0) { data_type = "int", must_value = true, must_match_format = true, reg = new Regex(@"^\d{4}$") });
            Fields.Add(new CommonField("courselevel", crs.courselevel, "级别", defaultValue: "不限"));
            Fields.Add(new CommonField("bigcate", crs.bigcate, "分类", defaultValue: "未分类"));
            CommonField description = new CommonField("description", crs.description, "简介", defaultValue: "");
            description.anti_invalid_char = false;
            Fields.Add(description);
            CommonField description_translate = new CommonField("description_translate", crs.description_translate, "中简", defaultValue: "");
            description_translate.anti_invalid_char = false;
            Fields.Add(description_translate);
            Fields.Add(new CommonField("instructor", crs.instructor, "主讲", defaultValue: ""));
            Fields.Add(new CommonField("coinstructor", crs.coinstructor, "合讲", defaultValue: ""));
            Fields.Add(new CommonField("assistant", crs.assistant, "助教", defaultValue: ""));
            Fields.Add(new CommonField("schoolid", crs.schoolid, "学校", defaultValue: 1) { data_type = "int" });
            Fields.Add(new CommonField("depid", crs.depid, "院系", defaultValue: 1) { data_type = "int" });
            Fields.Add(new CommonField("depname", crs.depname, "系名", defaultValue: ""));
            Fields.Add(new CommonField("dbname", crs.dbname, "专题", defaultValue: ""));
            CommonField category = new CommonField("category", crs.category, "学科", defaultValue: "");
            category.must_value = true;//这2个字段不能更改，否则和前台查询等操作相关的位置需要重新修改
            category.must_match_format = true;
            category.reg = new Regex(@"^\d{2,6}$",RegexOptions.IgnoreCase);
            Fields.Add(category);
            CommonField category2 = new CommonField("category2", crs.category2, "科2", defaultValue: "");
            category2.must_value = false;//这2个字段不能更改，否则和前台查询等操作相关的位置需要重新修改
            category2.must_match_format = false;
            category2.reg = new Regex(@"^\d{2,6}$", RegexOptions.IgnoreCase);
            Fields.Add(category2);
            CommonField hascloudphoto= new CommonField("hascloudphoto", crs.hascloudphoto, "云图", defaultValue: 0);
            hascloudphoto.data_type = "int";
            hascloudphoto.HideMainWhenDoubleClick = true;
            Fields.Add(hascloudphoto);
            Fields.Add(new CommonField("lang", crs.lang, "语种", defaultValue: ""));
            Fields.Add(new CommonField("memo", crs.memo, "备注", defaultValue: ""));
            Fields.Add(new CommonField("refpage", crs.refpage, "来源", defaultValue: ""));
            CommonField is_ap_rel = new CommonField("is_ap_rel", crs.is_ap_rel, "预关", defaultValue: 0);
            is_ap_rel.data_type = "int";//此处不要去掉，否则转换为json的时候，数字会变为字符串，造成所有课程都要更改
            Fields.Add(is_ap_rel);
            Fields.Add(new CommonField("ap_category", crs.ap_category, "预类", defaultValue: ""));
            Fields.Add(new CommonField("cb_user", crs.cb_user, null, true, false, defaultValue: ""));
            Fields.Add(new CommonField("cb_time", crs.cb_time, null, true, false));
            Fields.Add(new CommonField("edit_user", crs.edit_user, null, true, false));
            Fields.Add(new CommonField("edit_time", crs.edit_time, null, true, false));

            //3 设置课程的右键菜单
            setContextMenuStrip();
            //4 设置字段的默认显示
            setDefaultProperties();
            // LastInput is keyed by the component name, the same key TempSave uses.
            LastInput.initLastInput(this.GetComponentName());
        }

        //根据字段名，查找到字段
        private CommonField findField(string name)
        {
            // First throws InvalidOperationException when no field has the name, whereas GetField
            // returns null in that case.
            CommonField field = Fields.First(f=>f.name.ToLower()==name.ToLower());
            return field;
        }

        /// <summary>
        /// 设置可以弹出右键菜单的字段右键菜单
        /// </summary>
        private void setContextMenuStrip()
        {
            // Each field gets its own new menu. courselevel, bigcate and lang get their fixed
            // choices, and every other field gets a single copy item.
            Fields.ForEach(f =>
            {
                ContextMenuStrip cms = new ContextMenuStrip();
                ToolStripMenuItem item = null;
                switch (f.name.ToLower())
                {
                    case "courselevel":
                        // Clicking a choice writes the menu item's text, taken from
                        // sender.ToString(), into the field and asks the main window to refresh.
                        string[] arr1 = ("本科,本科或研究生,硕士生,博士生,高职,留学预科,高中,不限").Split(',');
                        foreach (string s in arr1)
                        {
                            item = new ToolStripMenuItem(s.Trim());
                            item.Click += new EventHandler(CourseLevelMenuItem_Click);
                            cms.Items.Add(item);
                        }
                        f.cms = cms;
                        break;
                    case "bigcate":
                        string[] arr2 = ("教学课程,演讲讲座,会议讲座,职业培训,未分类").Split(',');
                        foreach (string s in arr2)
                        {
                            item = new ToolStripMenuItem(s.Trim());
                            item.Click += new EventHandler(BigcateMenuClick);
                            cms.Items.Add(item);
                        }
                        f.cms = cms;
                        break;
                    case "lang":
                        string[] arr3 = ("english,chinese,english-chinese,chinese-english").Split(',');
                        foreach (string s in arr3)
                        {
                            item = new ToolStripMenuItem(s.Trim());
                            item.Click += new EventHandler(LangMenuClick);
                            cms.Items.Add(item);
                        }
                        f.cms = cms;
                        break;
                    default:
                        // Splitting a string with no comma gives one element, so this menu has
                        // exactly one item.
                        string[] arr4 = ("复制内容").Split(',');
                        foreach (string s in arr4)
                        {
                            item = new ToolStripMenuItem(s.Trim());
                            item.Click += new EventHandler(CopyMenu_Click);
                            cms.Items.Add(item);
                        }
                        f.cms = cms;
                        break;
                }

            });
        }

        /// <summary>
        /// 设置字段的默认显示属性：只有云图字段在双击事件之后隐藏主窗口（HideMainWhenDoubleClick）
        /// </summary>
        private void setDefaultProperties()
        {
            // Every field except hascloudphoto is reset to false, whatever flag the constructor or
            // init set.
            Fields.ForEach(f =>
            {
                switch (f.name.ToLower())
                {
                    case "hascloudphoto":
                        f.HideMainWhenDoubleClick = true;
                        break;
                    default:
                        f.HideMainWhenDoubleClick = false;
                        break;
                }
            });
        }     
        #endregion

        #region 2 右键菜单的菜单项被单击
        /// <summary>
        /// Copies the text of the node the menu was opened on to the clipboard.
        /// </summary>
        private void CopyMenu_Click(object sender, EventArgs e)
        {
            string s = "";
            try
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                ContextMenuStrip cms = (ContextMenuStrip)menuItem.Owner;
                TreeNode selectedNode = menuNode(cms);

                s = selectedNode.Text;
                System.Windows.Forms.Clipboard.SetData(DataFormats.StringFormat, s);
            }
            catch
            {
                // When copying throws, the clipboard is read back, and the warning is shown only
                // if it does not already hold the text.
                try
                {
                    //似乎总是不能正确设置剪贴板，总是抛异常，但库中其他地方却正常，不知为啥
                    string s2 = Clipboard.GetData(DataFormats.StringFormat) as string;
                    // If the exception came before s was set, s is still empty, so the warning
                    // shows unless the clipboard holds an empty string.
                    if(s!=s2)
                        MessageBox.Show("没有复制成功，请重新复制");
                }
                catch
                {
                    MessageBox.Show("没有复制成功，请重新复制");
                }
            }
        }

        private void LangMenuClick(object sender, EventArgs e)
        {
            // The two-argument overload passes an empty fromEvent, so the chosen value simply
            // overwrites the field.
            SetFieldValue("lang", sender.ToString());
            refreshMain();
        }

        /// <summary>
        /// Sends a GET request to a refresh address on the local machine and discards the response;
        /// any failure, such as nothing listening there, is ignored.
        /// </summary>
        private void refreshMain()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadString("http://localhost:3400/refresh");
                }
            }
            catch { }

        }

        private void BigcateMenuClick(object sender, EventArgs e)
        {
            SetFieldValue("bigcate", sender.ToString());
            refreshMain();
        }

        private void CourseLevelMenuItem_Click(object sender, EventArgs e)
        {
            SetFieldValue("courselevel", sender.ToString());
            refreshMain();

        }
        #endregion

        #region 3 获取或设置字段
        /// <summary>
        /// 根据字段名，获取字段值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段值</returns>
        public object GetFieldValue(string fieldName)
        {
            // The name match ignores case. A missing field and a field whose value is null both
            // give null, so callers cannot tell the two apart.
            CommonField fld = Fields.FirstOrDefault(f => f.name.ToLower() == fieldName.ToLower());
            if (fld != null)
                return fld.value;

            return null;
        }

        /// <summary>
        /// 根据字段名，为字段设置值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="value">字段值</param>
        public void SetFieldValue(string fieldName, object value)
        {
            // An empty fromEvent is neither "drop" nor "edit", which means plain overwrite with no
            // extraction and no append.
            SetFieldValue(fieldName, value, "");
        }

        /// <summary>
        /// 为字段设置值
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="fromEvent">值的来源：拖拽（drop）、修改（edit）、网页（web）等；</param>
        /// <param name="showValue">字段的显示值</param>
        public void SetFieldValue(string fieldName, object value,string fromEvent, string showValue=null)
        {
            #region 1 更改字段值
            // For a drop, value is expected to be the dragged IDataObject; its text becomes the
            // new value and Operate.GetRefPage supplies the source page.
            object v = value;
            string refPage = "";
            if (fromEvent == "drop")
            {
                if(value==null)
                {
                    v = "";
                }
                else
                {
                    IDataObject data = (IDataObject)value;
                    refPage = Operate.GetRefPage(data);
                    v = data.GetData(DataFormats.StringFormat).ToString();
                }

            }

            //拖拽时，以下字段不能更改
            if (fromEvent == "drop")
            {
                // Dropping onto one of these fields returns here, before anything is written or
                // cached.
                string[] canNotManual = ("rno,dbname,category,category2,schoolid,depid,refpage,courselevel,bigcate,hascloudphoto").Split(',');
                if (canNotManual.Contains(fieldName.ToLower()))
                    return;
            }

            // The middleware can return extra derived entries, such as year from teachingtime,
            // besides the field that was set.
            List<InsertFieldWithValue> arr = fieldMiddleWare(fieldName, v, fromEvent);
            if (refPage.IsNotEmpty())
            {
                // refpage is added without overwrite, so a drop records the source page only while
                // the field is empty; the first drop's page stays.
                arr.Add(new InsertFieldWithValue("refpage", refPage, true, false));
            }
            foreach (InsertFieldWithValue y in arr)
            {
                // Entries whose name matches no field on the card are skipped; with the field list
                // built here that includes firstletter.
                CommonField fld = GetField(y.name);
                if (fld != null)
                {
                    if (y.allowCover)
                    {
                        // For string fields the value is trimmed and, unless the field opts out,
                        // filtered; other data types are stored unchanged.
                        if (fld.data_type == "string" && y.value != null)
                        {
                            y.value = y.value.ToString().Trim();
                            if (fld.anti_invalid_char)
                            {
                                y.value = Operate.AntiInvalidChar(y.value.ToString());
                            }
                        }
                        fld.value = y.value;
                        LastInput.SetValue(fld.name.ToLower(), y.value.ToString());
                        // The display value only applies to the field named in the call, never to
                        // derived entries; a school click, for example, stores "3,SchoolName" on
                        // schoolid.
                        if (showValue.IsNotEmpty() && fld.name.ToLower() == fieldName.ToLower())
                        {
                            fld.showValue = showValue;
                        }
                    }
                    else
                    {
                        object v1 = fld.value;
                        // Without allowCover, a field that already has a value is left unchanged.
                        // A source page (refpage) is therefore only filled in once.
                        if (v1.IsEmpty())
                        {//如果不允许覆盖,且该字段的现有值为空，则设置该字段的值
                            // In this branch the text is filtered but not trimmed.
                            if (fld.data_type == "string"&& y.value != null)
                            {
                                y.value = y.value.ToString();
                                if (fld.anti_invalid_char)
                                {
                                    y.value = Operate.AntiInvalidChar(y.value.ToString());
                                }
                            }
                            fld.value = y.value;
                            LastInput.SetValue(fld.name, y.value);
                            if (showValue.IsNotEmpty() && fld.name.ToLower() == fieldName.ToLower())
                            {
                                fld.showValue = showValue;
                            }
                        }

                    }

                }
            }
            #endregion

            #region 2 缓存字段值的更改
            // The whole card is cached after every call that gets this far, even when no field
            // changed.
            TempSave.Save(this, this.GetComponentName());
                       
            #endregion
        }
        #endregion

        #region 4 双击（打开修改框）、右键（弹出菜单）
        /// <summary>
        /// 树节点被双击之后
        /// </summary>
        /// <param name="node">被双击的树节点</param>
        public void DoubleClickNode(TreeNode node)
        {
            // A null node is ignored.
            if (node == null) { }
            else
            {

                switch (node.Name.ToLower())
                {
                    // The course number is copied rather than edited.
                    case "rno":
                        System.Windows.Forms.Clipboard.SetData(DataFormats.StringFormat, node.Text);
                        break;
                    case "category":
                    case "category2":
                    case "courselevel":
                    case "bigcate":
                        return;//这几个字段不允许编辑
                    case "instructor":
                    case "coinstructor":
                    case "assistant":
                    case "coordinator":
                    case "teachingteam":
                        // One teacher opens the editor: "Smith" or "[12,Smith]" qualifies, while
                        // "A; B" or an empty value falls back to inline editing.
                        string s = node.Text.Trim();
                        //只有一个教师时，弹出教师编辑|匹配窗口
                        if (s != "" && s.IndexOf("];") == -1 && s.IndexOf(";") == -1)
                        {
                            startupTeacherEditor(node, node.Text); //弹出教师编辑|匹配窗口
                        }
                        else//为空或有多个教师
                        {
                            node.BeginEdit();//启动编辑
                        }
                        break;
                    case "source":
                    case "refpage":
                        try
                        {
                            Uri refUri;
                            // Only an absolute http or https address is opened; any other text
                            // does nothing, and errors are ignored.
                            if (node.Text != ""
                                && Uri.TryCreate(node.Text.Trim(), UriKind.Absolute, out refUri)
                                && (refUri.Scheme == Uri.UriSchemeHttp || refUri.Scheme == Uri.UriSchemeHttps))
                            {
                                runtime.Shell.Open(refUri.AbsoluteUri);
                            }
                        }
                        catch { }
                        break;
                    case "hascloudphoto":
                        try
                        {
                            // The dialog gets the course number; when it closes with OK,
                            // hascloudphoto is overwritten with 1.
                            frmPhoto photoEditor = new frmPhoto(GetField("rno").value.ToString());
                            if (photoEditor.ShowDialog() == DialogResult.OK)
                            {
                                SetFieldValue("hascloudphoto", 1);
                            }
                        }catch(Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        break;
                    case "description":
                    case "description_translate":
                        try
                        {
                            string des = "";
                            string des_t = "";
                            // Both descriptions are edited together in one dialog whichever node
                            // was double-clicked, and on OK both are written back, each call
                            // caching the card.
                            CommonField cf = GetField("description");
                            if(cf!=null && cf.value!=null)
                            {
                                des = cf.value.ToString();
                            }
                            cf = GetField("description_translate");
                            if (cf != null && cf.value != null)
                            {
                                des_t = cf.value.ToString();
                            }

                            frmDescription frm = new frmDescription(des,des_t);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                SetFieldValue("description", frm.description);
                                SetFieldValue("description_translate", frm.description_translate);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        break;
                    case "ap_category":
                        try
                        {
                            // Opens a fixed web page in the shell; errors are ignored.
                            runtime.Shell.Open("http://www.course-site.example/edit/apcourse");
                        }
                        catch { }
                        break;
                    default:
                        node.BeginEdit();//启动编辑
                        break;
                }
            }
        }
        /// <summary>
        /// 树节点被右键点击之后
        /// </summary>
        /// <param name="node">被右键点击的树节点</param>
        public void RightClickNode(TreeNode node)
        {
            // Teacher fields get a new menu on each right-click, with one item per non-empty entry
            // separated by ';'; "A; [7,B]" gives the items "A" and "[7,B]".
            switch (node.Name.ToLower())
            {
                case "instructor":
                case "coinstructor":
                case "assistant":
                case "coordinator":
                case "teachingteam":
                    if (node.Text.Trim().IsNotEmpty())
                    {
                        //准备弹出右键菜单
                        ContextMenuStrip cms = new ContextMenuStrip();

                        string[] arr = node.Text.Trim().Split(';');
                        foreach (string s in arr)
                        {
                            if (s.Trim().IsNotEmpty())
                            {
                                ToolStripMenuItem item1 = new ToolStripMenuItem(s.Trim());
                                item1.Click += new EventHandler(TeacherMenuItemClick);
                                cms.Items.Add(item1);
                            }
                        }

                        // The node is kept in Tag so menuNode can still find it when the menu has
                        // no TreeView as SourceControl.
                        cms.Tag = node;
                        node.ContextMenuStrip = cms;
                    }
                    break;
                default:
                    // Other fields reuse the menu built in setContextMenuStrip; its Tag is moved
                    // to the node clicked most recently.
                    bool hasCMS = false;
                    if (
                        GetField(node.Name)!=null
                        &&
                        GetField(node.Name).cms != null)
                        hasCMS = true;
                    if (hasCMS)
                    {
                        GetField(node.Name).cms.Tag = node;
                        node.ContextMenuStrip = GetField(node.Name).cms;

                    }
                    break;
            }
        }
        #endregion

        #region 5 网页点击事件
        /// <summary>
        /// 网站上单击了学校、院系、专题、ap课程类别、理工科
        /// </summary>
        /// <param name="args">args格式是：学校,id,文本,文本2| dep,id,文本,文本2| dbname,文本| apcategory,文本|category,文本 </param>
        public void WebClickEvent(string[] args)
        {
            // Missing positions leave empty strings, and any element after the third is ignored.
            string fieldType = "";
            string id = "";
            string text = "";
            if (args.Length >= 1) { fieldType = args[0]; }
            if (args.Length >= 2) { id = args[1]; }
            if (args.Length >= 3) { text = args[2]; }


            // The type is matched with case, and an unknown type does nothing.
            switch (fieldType)
            {
                case "school":
                    int i = 1;
                    // A non-numeric id falls back to 1; "school,abc,Foo" stores schoolid 1 with
                    // the display value "1,Foo".
                    if (!int.TryParse(id, out i)) i = 1;
                    SetFieldValue("schoolid", i, "web", i + "," + text);
                    break;
                case "dep":
                    int i2 = 1;
                    if (!int.TryParse(id, out i2)) i2 = 1;
                    SetFieldValue("depid", i2, "web", i2 + "," + text);
                    break;
                case "dbname":
                    // For these types the second element, not the text, becomes the field value.
                    SetFieldValue("dbname", id, "web");
                    break;
                case "category":
                    SetFieldValue("category", id, "web");
                    break;
                case "category2":
                    SetFieldValue("category2", id, "web");
                    break;
                case "apcategory":
                    SetFieldValue("ap_category", id, "web");
                    break;
            }

        }
        #endregion

        #region 6 加载课程
        /// <summary>
        /// 根据课程标识，从服务器加载课程信息
        /// </summary>
        /// <param name="identifier">课程标识</param>
        /// <returns></returns>
        public bool Load(string identifier)
        {
            string r = "";
            // The course is requested at saveUrl + "/" + identifier.
            string url = runtime.Context.saveUrl + "/"+identifier;
            string resp = Guodao.Net.RESTful.Get(url);
            // Only a body that starts with "{" is parsed, and the course is accepted only when its
            // rno is non-empty.
            if (resp != null && resp.StartsWith("{"))
            {
                try
                {
                    Course crs = Newtonsoft.Json.JsonConvert.DeserializeObject<Course>(resp);
                    if (crs != null && crs.rno != null && crs.rno != "")
                    {
                        this.init(crs);
                        return true;
                    }
                }
                catch (Exception e) { r = e.Message; }
            }
            // Reached for a non-JSON body, a failed parse or a course without rno; r holds the
            // exception message only in the parse case.
            MessageBox.Show("未能获取课程（ " + identifier + "）, " + r);
            return false;

        }
        #endregion

        #region 7 组件名称和组件版本
        /// <summary>
        /// This name keys both LastInput and TempSave, so changing it orphans cached values.
        /// </summary>
        public string GetComponentName()
        {
            return "IxneRenCourse";
        }

        public string GetComponentVersion()
        {
            string s;
            try
            {
                // The version is read from a text file in the application base directory; any read
                // failure returns the literal "unkown".
                s = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\IxneRenCourseVersion.txt");
            }
            catch
            {
                s = "unkown";
            }
            return s;
        }
        #endregion

        #region 8 获取所有字段
        /// <summary>
        /// Returns the live list, so changes to it act on the card directly.
        /// </summary>
        public List<CommonField> GetAllFields()
        {
            return Fields;
        }
        #endregion

        #region 9 右键菜单的菜单项被单击
        /// <summary>
        /// 右键菜单所属的节点：显示菜单的 TreeView 中选中的节点；Mono 显示节点菜单时不设置 SourceControl，此时用 RightClickNode 记在菜单上的节点
        /// </summary>
        private TreeNode menuNode(ContextMenuStrip cms)
        {
            // With a TreeView as SourceControl, its selected node is used; otherwise the node
            // stored by RightClickNode.
            TreeView tv = cms.SourceControl as TreeView;
            return tv != null ? tv.SelectedNode : cms.Tag as TreeNode;
        }

        private void TeacherMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            ContextMenuStrip cms = (ContextMenuStrip)menuItem.Owner;
            TreeNode selectedNode = menuNode(cms);

            // The clicked item's text becomes labelName, so only that teacher's part of the node
            // text is replaced.
            startupTeacherEditor(selectedNode, sender.ToString());
        }

        #endregion

        #region 10  对字段更改进行中间处理
        private List<InsertFieldWithValue> fieldMiddleWare(string fieldName, object value, string fromEvent)
        {
            // Matches the first ASCII letter anywhere in the name; "3D Printing" gives "D".
            Regex rFirstLetter = new Regex("[a-z]", RegexOptions.IgnoreCase);
            Regex rYear = new Regex(@"\d{4}");

            List<InsertFieldWithValue> arr = new List<InsertFieldWithValue>();
            switch (fieldName.ToLower())
            {
                case "coursename":
                    // allowCover is true here, so in SetFieldValue the name is overwritten. The
                    // derived firstletter entry overwrites too.
                    arr.Add(new InsertFieldWithValue(fieldName, value, false, true));
                    if (rFirstLetter.IsMatch(value.ToString()))
                    {
                        string fl = rFirstLetter.Match(value.ToString()).Value.ToUpper();
                        arr.Add(new InsertFieldWithValue("firstletter", fl, true, true));
                    }

                    break;
                case "teachingtime":
                    arr.Add(new InsertFieldWithValue(fieldName, value, false, true));
                    if (rYear.IsMatch(value.ToString()))
                    {
                        string yearStr = rYear.Match(value.ToString()).Value;
                        int year = 0;
                        if (int.TryParse(yearStr, out year))
                        {
                            // A year is taken only when it is after 1970 and at most five years
                            // past the current year. For example, in 2024 the values 1971 to
                            // 2029 are accepted. The first four-digit run in the text is used, so
                            // "Fall 2019-2020" gives 2019.
                            if (year > 1970 && year < DateTime.Now.Year + 6)
                            {
                                arr.Add(new InsertFieldWithValue("year", year, true, true));
                            }
                        }
                    }
                    break;
                case "instructor":
                case "coinstructor":
                case "assistant":
                case "teachingteam":
                case "coordinator":
                    //如果是教席娄堆，则不是简单地覆盖，而是在原有值之后，追加 (如果有原有值且原有值非空)
                    object originValue = GetFieldValue(fieldName);
                    if (originValue.IsNotEmpty())
                    {
                        // An edit replaces the whole value untrimmed; any other source appends,
                        // e.g. existing "A" and a dropped "B" give "A; B". With no existing value
                        // the new one is trimmed.
                        if (fromEvent == "edit")
                        {
                            originValue = value.ToString();
                        }
                        else
                        {
                            originValue = originValue + "; " + value.ToString();
                        }
                    }
                    else
                    {
                        originValue = value.ToString().Trim();
                    }
                    arr.Add(new InsertFieldWithValue(fieldName, originValue, false, true));
                    break;
                default:
                    arr.Add(new InsertFieldWithValue(fieldName, value, false, true));
                    break;
            }
            return arr;

        }
        #endregion

        #region  11 返回可显示的所有字段
        public List<CommonField> ShowableFields()
        {
            List<CommonField> fields = Fields.Filter(f=>f.allowShow).ToList(); //将所有允许显示的字段过滤出来,不做ToList()，后续的更改会被收到影响
            return fields;
        }
        #endregion

        #region 12 保存课程
        public string Save()
        {
            // A problem comes back as "(short name)message", so an empty string from Save always
            // means success.
            KeyValuePair<string,string> problem = checkFormat();
            if(problem.Key!="")
            {
                return "("+problem.Key+")"+problem.Value;
            }
            // An id that is missing, null or at most 0 means insert; any other number means
            // update.
            bool isnew = isNewRecord();
            if (isnew)
            {
                // username is whatever SetUserName set, or an empty string if it was never called;
                // each SetFieldValue here also caches the card.
                SetFieldValue("cb_user", username);
                SetFieldValue("cb_time", DateTime.Now);
                return insert();
            }
            else
            {
                SetFieldValue("edit_user", username);
                SetFieldValue("edit_time", DateTime.Now);
                return update();
            }

        }

        /// <summary>
        /// 检查课程的字段
        /// </summary>
        /// <returns></returns>
        private KeyValuePair<string,string> checkFormat()
        {
            // Fields are checked in list order and the first failure is returned; a strtime of
            // "2020", for example, fails the eight-digit pattern.
            foreach(CommonField f in Fields)
            {
                if(f.must_value && f.value.IsEmpty())
                {
                    return new KeyValuePair<string, string>(f.short_name, "字段必须有值");
                }
                if (f.must_match_format)
                {
                    if (f.value.IsEmpty())
                    {
                        return new KeyValuePair<string, string>(f.short_name, "字段值必须符合规则");
                    }
                    if (f.reg == null)
                    {
                        return new KeyValuePair<string, string>(f.short_name, "字段的检查规则不正确 ");
                    }
                    if (!f.reg.IsMatch(f.value.ToString()))
                    {
                        return new KeyValuePair<string, string>(f.short_name, "字段值不符合规则(" + f.reg.ToString() + ")");
                    }
                }
            }

            return new KeyValuePair<string, string>("", "");
        }
        public void SetUserName(string username)
        {
            this.username = username;
        }

        /// <summary>
        /// 根据字段的值，判断是否需要插入新记录
        /// </summary>
        /// <returns>true，需要插入</returns>
        private bool isNewRecord()
        {
            CommonField id = GetField("id");
            if(id!=null)
            {
                // A null id counts as 0, and an id that is not a number returns false, which leads
                // to update.
                string strid = id.value == null ? "0" : id.value.ToString();
                int i = 0;
                if(int.TryParse(strid, out i))
                    return (i <= 0);
            }

            return false;
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <returns></returns>
        private object getConn()
        {
            return null;
        }
        #endregion

        #region 12.1 插入课程
        private string insert()
        {
            //1 获取所有字段的名称和值
            List<CommonField> arr = Fields.Filter(f=>f.allowEdit && f.value.IsNotEmpty()).ToList();

            //2 如果没有课程号，补充课程号
            object x = GetFieldValue("rno");
            // The GUID is only used for this request and is not stored on the card.
            if (x.IsEmpty()) x = Guid.NewGuid().ToString();

            //3 发起请求，插入记录

            Dictionary<string, string> di = new Dictionary<string, string>();
            foreach (CommonField cf in arr)
            {
                // Field names on the card are unique, so Add never sees a duplicate key; every
                // value is sent as its string form.
                di.Add(cf.name, cf.value.ToString());
            }
            if (!di.ContainsKey("rno")) di.Add("rno", x.ToString());

            string r = "";
            try
            {
                string resp = Guodao.Net.RESTful.Post(runtime.Context.saveUrl, true, di);
                // Success means the response contains "success"; any other body is returned as the
                // error text.
                if (resp.Contains("success"))//如果保存成功
                {
                    r = "";
                }
                else
                {
                    r = resp;
                }
            }
            catch (Exception e) { r = e.Message; }

            return r;


        }
        #endregion

        #region 12.2 修改课程
        private string update()
        {
            //1 获取所有字段的名称和值
            List<CommonField> arr = Fields.Filter(f => f.allowEdit && f.value.IsNotEmpty()).ToList();
            
            //2 生成参数
            object x = GetFieldValue("rno");
            string r = "";
            if (x.IsEmpty())
            {
                r = "没有课程号，不能修改";
            }
            else
            {
                // Unlike insert, values keep their runtime types, so int fields stay numbers.
                Dictionary<string, object> di = new Dictionary<string, object>();
                foreach (CommonField cf in arr)
                {
                    di.Add(cf.name, cf.value);
                }
                if (!di.ContainsKey("rno")) di.Add("rno", x);

                

                //3 发起修改请求
                try
                {
                    string resp = Guodao.Net.RESTful.Put(runtime.Context.saveUrl, true, di);
                    // Same success test as insert: the response must contain "success", otherwise
                    // its text is returned.
                    if (resp.Contains("success"))//如果保存成功
                    {
                        r = "";
                    }
                    else
                    {
                        r = resp;
                    }
                }
                catch (Exception e) { r = e.Message; }
            }
            return r;
        }
        #endregion

        #region 13 启动教师的编辑和匹配

        /// <summary>
        /// Resolves a teacher label to a database teacher through runtime.TeacherContext, writes
        /// "[id,name]" into the node's field, then opens the teacher editor.
        /// </summary>
        private void startupTeacherEditor(TreeNode node, string labelName)
        {
            //准备本次教师编辑需要的数据
            runtime.TeacherContext.EditingTeacherNode = node;
            int teacherId = 0;
            string teacherName = labelName;

            // "[12,Smith]" gives id 12 and name "Smith"; a plain "Smith" keeps id 0 and goes to
            // the name search.
            Regex rMatch = new Regex(@"\[(?<id>\d+),(?<name>[^\]]+)\]");
            if (rMatch.IsMatch(teacherName))
            {
                Match m = rMatch.Match(teacherName);
                teacherId = int.Parse(m.Groups["id"].Value);
                teacherName = m.Groups["name"].Value.Trim();
            }

            runtime.TeacherContext.EditingTeacherId = teacherId;
            runtime.TeacherContext.SelectedTeacher = null;
            runtime.TeacherContext.EditingTeacherName = teacherName;

            //如果没有匹配的教师，搜索匹配的教师列表
            if (teacherId == 0)
            {
                // With several matches the selection dialog is shown; with exactly one, that
                // teacher is used directly.
                List<Teacher> arr = TeacherBag.searchTeachers(teacherName);
                if (arr != null)
                {
                    //如果匹配的教师多于1个，则弹出选择框，让用户选择
                    if (arr.Count > 1)
                    {
                        new frmTeacherSelect().ShowDialog();
                    }//如果列表中只有一个匹配的教师，则直接使用
                    else if (arr.Count == 1)
                    {
                        teacherId = arr[0].id;
                        runtime.TeacherContext.SelectedTeacher = arr[0];
                    }
                }
            }
            //如果数据库中有匹配的教师
            if (teacherId != 0 && runtime.TeacherContext.SelectedTeacher == null)
            {
                //先根据教师ID，从数据库中获取教师
                string url = runtime.Context.teacherUrl + "/id/" + teacherId;
                // Fetches the teacher by id only when none is selected yet; failures are ignored
                // and leave the selection empty.
                try
                {
                    string resp = Guodao.Net.RESTful.Get(url);
                    if (resp != null && resp.StartsWith("{"))
                    {
                        runtime.TeacherContext.SelectedTeacher = JsonConvert.DeserializeObject<Teacher>(resp);
                    }
                }
                catch (Exception) { }
            }

            //用选中的教师替换节点上的教师名
            if (runtime.TeacherContext.SelectedTeacher != null)
            {
                // Only labelName is replaced: node "Smith; Lee" with teacher 7 named Smith gives
                // "[7,Smith]; Lee". Passing "edit" makes the middleware replace the field instead
                // of appending.
                string s = node.Text;
                string s2 = s.Replace(labelName, string.Format("[{0},{1}]", runtime.TeacherContext.SelectedTeacher.id, runtime.TeacherContext.SelectedTeacher.name));
                SetFieldValue(node.Name, s2, "edit");
            }

            //显示编辑器，准备编辑
            frmTeacherEditor feditor = new frmTeacherEditor();
            // On OK the label is replaced again, using the teacher the editor saved.
            if (feditor.ShowDialog() == DialogResult.OK)
            {
                string s = node.Text;
                string s2 = s.Replace(labelName, string.Format("[{0},{1}]", runtime.TeacherContext.SavedTeacher.id, runtime.TeacherContext.SavedTeacher.name));
                SetFieldValue(node.Name, s2, "edit");
            }

            // The main window is refreshed whether or not the editor was confirmed.
            refreshMain();


        }
        

        #endregion

        #region 14 根据字段名，获取字段
        /// <summary>
        /// 根据字段名 获取字段（字段名忽略大小写 ）
        /// </summary>
        /// <param name="fieldName">字段名，（忽略大小写）</param>
        /// <returns>返回的字段，如果没找到，返回null</returns>
        public CommonField GetField(string fieldName)
        {
            // Linear, case-insensitive search; the first match wins and null is returned when
            // there is none.
            foreach (CommonField f in Fields)
            {
                if (f.name.ToLower() == fieldName.ToLower())
                    return f;
            }
            return null;
        }
        #endregion

        #region 15  从临时保存的内容，恢复课程卡片上的内容

        /// <summary>
        /// Matches cached pairs to fields by name, ignoring case; an empty cached value never
        /// clears a field.
        /// </summary>
        public void RestoreTemp()
        {
            //读出字段名与字段值（字符串）
            List<KeyValuePair<string, string>> kvs = TempSave.Read(this.GetComponentName());
            if (kvs == null) return;//还没有临时保存的内容
            Fields.ForEach(f=> {
                
                foreach(KeyValuePair<string,string> kv in kvs)
                {
                    if (kv.Key.ToLower() == f.name.ToLower())
                    {
                        if (f.data_type == "int" && kv.Value.IsNotEmpty())
                        {
                            // int.MaxValue marks a failed parse, so "abc" and a stored 2147483647
                            // both leave the field unchanged, while "2019" sets 2019.
                            int intValue = int.MaxValue;
                            if (!int.TryParse(kv.Value, out intValue)) intValue = int.MaxValue;
                            if (intValue == int.MaxValue)
                            {

                            }
                            else
                            {
                                f.value = intValue;
                            }
                        }
                        else
                        {
                            // Every non-int field, date fields included, receives the cached
                            // string as is.
                            if (kv.Value.IsNotEmpty()) f.value = kv.Value;
                        }

                    }
                }

            });
        }
        #endregion
    }
}
