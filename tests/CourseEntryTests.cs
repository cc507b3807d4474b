/*
 * Drives CourseEntry against the test server. Each test builds a card with NewCard, changes it
 * through SetFieldValue, WebClickEvent, Load, Save or RestoreTemp, and checks the card's values or
 * the course the server then holds. Every class in the server collection shares one server and one
 * ApplicationData folder, so xUnit runs them one at a time, and files a test leaves behind, such
 * as drafts, are still there for the next test.
 */
using course_catcher_2020.models;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static course_catcher_2020.Tests.ServerFixture;

namespace course_catcher_2020.Tests
{
    [Collection("server")]
    public class CourseEntryTests
    {
        /// <summary>
        /// Reads the course the server holds under rno straight from the REST endpoint, not through
        /// the card.
        /// </summary>
        private static JObject serverCourse(object rno)
        {
            return JObject.Parse(Guodao.Net.RESTful.Get(BaseUrl + "/course/" + rno));
        }

        /// <summary>
        /// These are the fields Save demands besides the year; "Fall 2020" also sets year to 2020,
        /// which is why year is never set here and why the reloaded card reports 2020.
        /// </summary>
        private static void fillRequired(CourseEntry card)
        {
            card.SetFieldValue("strtime", "20200901", "edit");
            card.SetFieldValue("teachingtime", "Fall 2020", "edit");
            card.SetFieldValue("category", "0812", "edit");
        }

        [Fact]
        public void NewCardIsInsertedThenLoadedAndUpdated()
        {
            var card = NewCard();
            fillRequired(card);
            card.SetFieldValue("coursename", "Operating Systems", "edit");
            // Save returns an empty string on success and an error text otherwise.
            Assert.Equal("", card.Save());
            var rno = card.GetFieldValue("rno");
            var saved = serverCourse(rno);
            Assert.Equal("Operating Systems", (string)saved["coursename"]);
            // cb_user comes from the user name that NewCard set, the signed-in editor.
            Assert.Equal("editor", (string)saved["cb_user"]);
            // the same new card saved again updates the course it made
            card.SetFieldValue("memo", "second save", "edit");
            Assert.Equal("", card.Save());
            var resaved = serverCourse(rno);
            Assert.Equal("second save", (string)resaved["memo"]);
            // An unchanged id shows that the second save updated the course instead of inserting
            // another.
            Assert.Equal((int)saved["id"], (int)resaved["id"]);

            var loaded = NewCard();
            Assert.True(loaded.Load(rno.ToString()));
            Assert.Equal(2020, loaded.GetFieldValue("year"));
            loaded.SetFieldValue("memo", "updated", "edit");
            Assert.Equal("", loaded.Save());
            var updated = serverCourse(rno);
            Assert.Equal("updated", (string)updated["memo"]);
            Assert.Equal((int)saved["id"], (int)updated["id"]);
            // the loaded card sends its last editor and keeps the creation time
            Assert.Equal("editor", (string)updated["edit_user"]);
            Assert.Equal((string)saved["cb_time"], (string)updated["cb_time"]);
        }

        [Fact]
        public void SaveRefusesCardsThatBreakTheRules()
        {
            var card = NewCard();
            // The checks run in a fixed order, and Save reports only the first failure. First
            // comes the missing strtime, then its format ("2020" fails and "20200901" passes),
            // then the still-unset year, then the missing category.
            Assert.Equal("(时码)字段必须有值", card.Save());
            card.SetFieldValue("strtime", "2020", "edit");
            Assert.StartsWith("(时码)字段值不符合规则", card.Save());
            card.SetFieldValue("strtime", "20200901", "edit");
            Assert.StartsWith("(年份)字段值不符合规则", card.Save());
            card.SetFieldValue("year", 2020, "edit");
            Assert.Equal("(学科)字段必须有值", card.Save());
        }

        [Fact]
        public void TeachingTimeSetsTheYearWithinRange()
        {
            var card = NewCard();
            // For a range, the earlier year is taken: "Fall 2019-2020" gives 2019.
            card.SetFieldValue("teachingtime", "Fall 2019-2020", "edit");
            Assert.Equal(2019, card.GetFieldValue("year"));
            // 1960 is outside the accepted years: the text is still stored, but year keeps 2019.
            card.SetFieldValue("teachingtime", "Spring 1960", "edit");
            Assert.Equal("Spring 1960", card.GetFieldValue("teachingtime"));
            Assert.Equal(2019, card.GetFieldValue("year"));
        }

        [Fact]
        public void InstructorsAreAppendedOnDropAndReplacedOnEdit()
        {
            var card = NewCard();
            // A drop appends the dragged name with "; " before it, while an edit replaces the
            // whole value.
            card.SetFieldValue("instructor", new DataObject(DataFormats.StringFormat, "Alice"), "drop");
            card.SetFieldValue("instructor", new DataObject(DataFormats.StringFormat, "Bob"), "drop");
            Assert.Equal("Alice; Bob", card.GetFieldValue("instructor"));
            card.SetFieldValue("instructor", "Carol", "edit");
            Assert.Equal("Carol", card.GetFieldValue("instructor"));
        }

        [Fact]
        public void DropOfWebTextFillsFieldAndSourceButNotLockedFields()
        {
            // This is the clipboard HTML format: Key:Value header lines come before the markup,
            // and the SourceURL line is what becomes refpage.
            var html = "Version:0.9\r\nStartHTML:00000097\r\nSourceURL:http://ocw.example.edu/ml\r\n<html><body>Machine Learning</body></html>";
            var data = new DataObject();
            data.SetData(DataFormats.StringFormat, "  Machine\tLearning \r\n");
            data.SetData(DataFormats.Html, new MemoryStream(Encoding.UTF8.GetBytes(html)));
            var card = NewCard();
            card.SetFieldValue("coursename", data, "drop");
            // The dropped plain text has its tab turned into a space and its surrounding
            // whitespace trimmed.
            Assert.Equal("Machine Learning", card.GetFieldValue("coursename"));
            Assert.Equal("http://ocw.example.edu/ml", card.GetFieldValue("refpage"));
            card.SetFieldValue("dbname", data, "drop");
            card.SetFieldValue("schoolid", data, "drop");
            // Neither field takes drops: dbname stays empty and schoolid keeps the new card's 1.
            Assert.Equal("", card.GetFieldValue("dbname"));
            Assert.Equal(1, card.GetFieldValue("schoolid"));
            // the HTML block may come as text instead of a stream
            var text = new DataObject();
            text.SetData(DataFormats.StringFormat, "Deep Learning");
            text.SetData(DataFormats.Html, html.Replace("ocw.example.edu/ml", "ocw.example.edu/dl"));
            var card2 = NewCard();
            card2.SetFieldValue("coursename", text, "drop");
            Assert.Equal("http://ocw.example.edu/dl", card2.GetFieldValue("refpage"));
        }

        [Fact]
        public void WebClickOnSchoolSetsIdAndShownText()
        {
            var card = NewCard();
            // WebClickEvent gets the clicked path split on '/'. The first part names the field and
            // the second is its value; a third part, the school name here, is shown after the
            // value as "3,name".
            card.WebClickEvent("school/3/Massachusetts Institute of Technology".Split('/'));
            Assert.Equal(3, card.GetFieldValue("schoolid"));
            Assert.Equal("3,Massachusetts Institute of Technology", card.GetField("schoolid").showValue);
            card.WebClickEvent("category/0701".Split('/'));
            Assert.Equal("0701", card.GetFieldValue("category"));
        }

        [Fact]
        public void LastDraftIsRestoredIntoANewCard()
        {
            // with no draft saved yet the card stays as it is
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IxneRenCourse", "save.temp.json"));
            // The draft file is deleted first because earlier tests write drafts to the same
            // folder; with no draft, RestoreTemp leaves the default courselevel "不限".
            var empty = NewCard();
            empty.RestoreTemp();
            Assert.Equal("不限", empty.GetFieldValue("courselevel"));
            var card = NewCard();
            // Save is never called: the edits alone are expected to leave a draft. A later card
            // restores it, including the year derived from "2018" and the same rno.
            card.SetFieldValue("coursename", "Draft Course", "edit");
            card.SetFieldValue("teachingtime", "2018", "edit");
            var restored = NewCard();
            restored.RestoreTemp();
            Assert.Equal("Draft Course", restored.GetFieldValue("coursename"));
            Assert.Equal(2018, restored.GetFieldValue("year"));
            Assert.Equal(card.GetFieldValue("rno"), restored.GetFieldValue("rno"));
        }

        [Fact]
        public void RecentInputsAreKeptNewestFirstAndTenWrittenToDisk()
        {
            var card = NewCard();
            // After twelve edits the newest comes first in memory, while the file that
            // LastInput.Save writes holds only the ten newest, one per line.
            for (int i = 1; i <= 12; i++) card.SetFieldValue("memo", "note " + i, "edit");
            Assert.Equal("note 12", LastInput.GetValue("memo")[0]);
            LastInput.Save();
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IxneRenCourse", "memo.last.txt");
            var lines = File.ReadAllLines(file);
            Assert.Equal(10, lines.Length);
            Assert.Equal("note 12", lines[0]);
        }

        [Fact]
        public void MainWindowOpensAtTheSavedPosition()
        {
            // GetPosSize gives null for a program with no saved entry.
            Assert.Null(PoseSize.GetPosSize("NoSuchProgram"));
            PoseSize.SavePosSize(new PoseSize { pos = new Point(40, 50), size = new Size(700, 900) }, "CourseCatcher");
            var form = new Form1();
            try
            {
                form.Show();
                // Show raises Load, which is expected to apply the saved entry; DoEvents handles
                // the queued messages before the position is read.
                Application.DoEvents();
                Assert.Equal(new Point(40, 50), form.Location);
                Assert.Equal(new Size(700, 900), form.Size);
            }
            finally
            {
                // Form1_Load 启动的端口 3400 监听随窗口关闭
                form.Close();
                // The null check covers a Load that never ran; closing the listener frees the port
                // for any later Form1.
                Form1.httpListener?.Close();
            }
        }
    }
}
