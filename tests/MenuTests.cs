/*
 * Clicks items in the main menu of a fresh Form1 and checks the outcome: Exit disposes the window,
 * and the old resource tool item starts a program found on PATH, whose arguments end up in a log
 * file.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static course_catcher_2020.Tests.ServerFixture;

namespace course_catcher_2020.Tests
{
    [Collection("server")]
    public class MenuTests
    {
        // Mono's Items.Find does not look into drop-downs: the menu is searched one level down by name
        private static void click(Form1 form, string name)
        {
            ToolStripItem item = null;
            foreach (ToolStripMenuItem top in form.MainMenuStrip.Items)
            {
                // The ?? operator keeps the first match, so a name that appears under two top
                // menus resolves to the earlier one.
                item = item ?? top.DropDownItems[name];
            }
            item.PerformClick();
        }

        [Fact]
        public void ExitClosesTheMainWindow()
        {
            var form = new Form1();
            click(form, "退出ToolStripMenuItem");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OldResourceToolIsStartedFromPath()
        {
            var log = Path.Combine(Path.GetTempPath(), "ResCatcher-" + Guid.NewGuid() + ".txt");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("RESCATCHER_LOG", log);
            // The stubs folder goes first on PATH so that the program started is the one there;
            // the log path reaches it through RESCATCHER_LOG.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + Path.PathSeparator + path);
            try
            {
                var form = new Form1();
                click(form, "tsmiOldResCatcher");
                // The program runs in its own process, so the test polls up to about ten seconds
                // for the log to appear.
                for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
                // courseEntry is private, so reflection reads the card whose rno the launch should
                // carry.
                var card = (CourseEntry)typeof(Form1).GetField("courseEntry", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(new[] { "user=" + Context.user.userId, "type=ixneren_course", "rno=" + card.GetFieldValue("rno") }, File.ReadAllLines(log));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
