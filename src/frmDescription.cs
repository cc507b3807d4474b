/*
 * Dialog that edits two texts together: the constructor puts both values into the public fields
 * and the two text boxes, and only OK copies the boxes back into the fields. Callers read
 * description and description_translate after ShowDialog; on Cancel they still hold the
 * constructor's arguments.
 */
using System;
using System.Windows.Forms;

namespace course_catcher_2020
{
    /// <summary>
    /// 同时编辑简介和中简
    /// </summary>
    public partial class frmDescription : Form
    {
        public string description = "";
        public string description_translate = "";

        public frmDescription(string description, string description_translate)
        {
            InitializeComponent();
            this.description = description;
            this.description_translate = description_translate;
            txtDescription.Text = description;
            txtDescriptionTranslate.Text = description_translate;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            description = txtDescription.Text;
            description_translate = txtDescriptionTranslate.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
