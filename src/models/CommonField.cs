/*
 * Holds one field's value together with its display, check and menu settings. The constructor
 * substitutes defaultValue for a null value, and img renders short_name as a small icon.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace course_catcher_2020.models
{
    /// <summary>
    /// 课程卡片上的一个字段：值、显示名、检查规则、右键菜单和显示、提交的开关
    /// </summary>
    public class CommonField
    {
        #region 1 构造函数
        /// <param name="name">字段名</param>
        /// <param name="value">字段值，为 null 时取 defaultValue</param>
        /// <param name="short_name">显示名（树节点的图标上）</param>
        /// <param name="allowEdit">是否提交到服务器</param>
        /// <param name="allowShow">是否在卡片上显示</param>
        /// <param name="defaultValue">默认值</param>
        public CommonField(string name, object value, string short_name, bool allowEdit = true, bool allowShow = true, object defaultValue = null)
        {
            this.name = name;
            // Only null is replaced: a value of 0 or an empty string is kept, and defaultValue
            // itself may be null.
            this.value = value ?? defaultValue;
            this.short_name = short_name;
            this.allowEdit = allowEdit;
            this.allowShow = allowShow;
        }
        #endregion

        #region 2 值和显示
        public string name { get; set; }
        public object value { get; set; }
        public string short_name { get; set; }
        //显示值，如学校显示为“id,名称”
        public string showValue { get; set; }
        //string 或 int
        public string data_type { get; set; } = "string";
        public bool allowEdit { get; set; }
        public bool allowShow { get; set; }
        #endregion

        #region 3 检查规则
        public bool must_value { get; set; }
        public bool must_match_format { get; set; }
        public Regex reg { get; set; }
        //是否过滤回车、换行、制表符
        public bool anti_invalid_char { get; set; } = true;
        #endregion

        #region 4 界面
        public bool HideMainWhenDoubleClick { get; set; }
        public ContextMenuStrip cms { get; set; }

        /// <summary>
        /// 树节点的图标：在小图上画出字段的显示名
        /// </summary>
        public Image img
        {
            // Each get draws a new 25×14 bitmap that the field does not keep, so the caller owns
            // it and reading img twice yields two images.
            get
            {
                var bmp = new Bitmap(25, 14);
                using (var g = Graphics.FromImage(bmp))
                using (var font = new Font("宋体", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))))
                {
                    // A fresh Bitmap is transparent, so it is filled first to give the label a
                    // solid background.
                    g.Clear(Color.AliceBlue);
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    // A null short_name draws nothing; x = -1 shifts the text one pixel left to
                    // fit the narrow image.
                    g.DrawString(short_name ?? "", font, Brushes.DarkBlue, -1, 0);
                }
                return bmp;
            }
        }
        #endregion
    }
}
