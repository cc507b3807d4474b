/*
 * Tests the modal dialogs a card opens from its tree nodes. ShowDialog blocks, so each test arms
 * OnDialog before the call that opens the dialog; the armed timer fires inside the modal loop,
 * works the dialog and closes it, and only then does DoubleClickNode return. The teacher tests
 * expect the server to hold one matching teacher with id 1 and two namesakes, the second with id
 * 3.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static course_catcher_2020.Tests.ServerFixture;

namespace course_catcher_2020.Tests
{
    [Collection("server")]
    public class DialogTests
    {
        [Fact]
        public void DescriptionDialogWritesBothTextsOnOkOnly()
        {
            var card = NewCard();
            card.SetFieldValue("description", "old", "edit");
            string shown = null;
            OnDialog<frmDescription>(f =>
            {
                shown = Find<TextBox>(f, "txtDescription").Text;
                Find<TextBox>(f, "txtDescription").Text = "新简介\r\n第二行";
                Find<TextBox>(f, "txtDescriptionTranslate").Text = "新中简";
                Find<Button>(f, "btnOK").PerformClick();
            });
            card.DoubleClickNode(new TreeNode("old") { Name = "description" });
            Assert.Equal("old", shown);
            Assert.Equal("新简介\r\n第二行", card.GetFieldValue("description"));
            Assert.Equal("新中简", card.GetFieldValue("description_translate"));

            OnDialog<frmDescription>(f =>
            {
                Find<TextBox>(f, "txtDescription").Text = "discarded";
                Find<Button>(f, "btnCancel").PerformClick();
            });
            // The translation node opens the same dialog; Cancel leaves both fields as they were.
            card.DoubleClickNode(new TreeNode("") { Name = "description_translate" });
            Assert.Equal("新简介\r\n第二行", card.GetFieldValue("description"));
        }

        /// <summary>
        /// After a match, the teacher editor opens; cancelling it still keeps the matched id in the
        /// field.
        /// </summary>
        private static void closeEditor()
        {
            OnDialog<frmTeacherEditor>(f => Find<Button>(f, "btnCancel").PerformClick());
        }

        [Fact]
        public void SingleMatchingTeacherIsWrittenWithId()
        {
            var card = NewCard();
            card.SetFieldValue("instructor", "李明", "edit");
            closeEditor();
            card.DoubleClickNode(new TreeNode("李明") { Name = "instructor" });
            // A name with exactly one match is written as [id,name], and no selection dialog is
            // shown.
            Assert.Equal("[1,李明]", card.GetFieldValue("instructor"));
        }

        [Fact]
        public void TeacherChosenFromTheRightClickMenuIsWrittenWithId()
        {
            var card = NewCard();
            card.SetFieldValue("instructor", "John Smith; 李明", "edit");
            var node = new TreeNode("John Smith; 李明") { Name = "instructor" };
            card.RightClickNode(node);
            closeEditor();
            // RightClickNode builds the node's menu; item 1 is expected to be the entry for the
            // second name, and only that name gets its id.
            node.ContextMenuStrip.Items[1].PerformClick();
            Assert.Equal("John Smith; [1,李明]", card.GetFieldValue("instructor"));
        }

        [Fact]
        public void TeacherChosenAmongNamesakesIsWrittenWithId()
        {
            var card = NewCard();
            card.SetFieldValue("coinstructor", "王伟", "edit");
            int listed = 0;
            OnDialog<frmTeacherSelect>(f =>
            {
                var list = Find<ListView>(f, "lvTeachers");
                listed = list.Items.Count;
                list.Items[1].Selected = true;
                Find<Button>(f, "btnOK").PerformClick();
                // Arming the editor handler inside this callback makes it start waiting only once
                // the selection has been made.
                closeEditor();
            });
            card.DoubleClickNode(new TreeNode("王伟") { Name = "coinstructor" });
            Assert.Equal(2, listed);
            // Two namesakes are listed, and the second entry carries id 3.
            Assert.Equal("[3,王伟]", card.GetFieldValue("coinstructor"));
        }

        [Fact]
        public void NewTeacherIsSavedThroughTheEditor()
        {
            var card = NewCard();
            card.SetFieldValue("assistant", "赵六", "edit");
            OnDialog<frmTeacherEditor>(f =>
            {
                ((Teacher)Find<PropertyGrid>(f, "pgTeacher").SelectedObject).organ = "浙江大学";
                Find<Button>(f, "btnSave").PerformClick();
            });
            // No teacher with this name exists, so the editor opens for a new record. After Save,
            // the server holds exactly one such teacher, stamped with the signed-in editor, and
            // TeacherContext.SavedTeacher carries the same uuid.
            card.DoubleClickNode(new TreeNode("赵六") { Name = "assistant" });
            var found = TeacherBag.searchTeachers("赵六");
            Assert.Single(found);
            Assert.Equal("浙江大学", found[0].organ);
            Assert.Equal("editor", found[0].cb_user);
            Assert.Equal(found[0].uuid, TeacherContext.SavedTeacher.uuid);
        }

        /// <summary>
        /// Gives the photo dialog a blank 32×24 bitmap, presses OK and returns the label text read
        /// right after. If the dialog is still visible, as after a failed upload, Cancel closes it
        /// so DoubleClickNode can return.
        /// </summary>
        private static string photoDialog(CourseEntry card)
        {
            string message = null;
            OnDialog<frmPhoto>(f =>
            {
                Find<PictureBox>(f, "picPhoto").Image = new Bitmap(32, 24);
                Find<Button>(f, "btnOK").PerformClick();
                message = Find<Label>(f, "lblMessage").Text;
                if (f.Visible) Find<Button>(f, "btnCancel").PerformClick();
            });
            card.DoubleClickNode(new TreeNode("0") { Name = "hascloudphoto" });
            return message;
        }

        [Fact]
        public void CloudPhotoIsUploadedAndMarked()
        {
            var card = NewCard();
            photoDialog(card);
            Assert.Equal(1, card.GetFieldValue("hascloudphoto"));
            // Reads the object back path-style, bucket first and key after, which is the form
            // PutObject uses for a localhost endpoint.
            var stored = new System.Net.WebClient().DownloadData($"{BaseUrl}/{Context.ossBucketName}/course/{card.GetFieldValue("rno")}");
            // FF D8 is the JPEG start-of-image marker, so the stored bytes are JPEG.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { stored[0], stored[1] });
        }

        [Fact]
        public void CloudPhotoRefusedWithWrongKeyLeavesCardUnmarked()
        {
            var key = Context.ossAccessKey;
            // With a wrong key, the signature no longer matches what the server computes, so the
            // PUT is refused. The finally block restores the key because every test in the
            // collection shares Context.
            Context.ossAccessKey = "wrong-key";
            try
            {
                var card = NewCard();
                Assert.Contains("上传失败", photoDialog(card));
                Assert.Equal(0, card.GetFieldValue("hascloudphoto"));
            }
            finally
            {
                Context.ossAccessKey = key;
            }
        }
    }
}
