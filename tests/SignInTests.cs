/*
 * Tests sign-in against the shared server fixture, first through the password helper and then
 * through the login dialog. Both tests read or overwrite the shared Context.user, so they run in
 * the "server" collection.
 */
using course_catcher_2020.models;
using course_catcher_2020.runtime;
using System.Windows.Forms;
using Xunit;
using static course_catcher_2020.Tests.ServerFixture;

namespace course_catcher_2020.Tests
{
    [Collection("server")]
    public class SignInTests
    {
        [Fact]
        public void PasswordSignInAcceptsEditorsOnly()
        {
            var signedIn = Context.user;
            Assert.False(GdUserLogin.LoginByPassword("editor", "wrong"));
            Assert.False(GdUserLogin.LoginByPassword("guest", "guest123"));
            // Both rejected logins must leave the previously signed-in user object untouched.
            Assert.Same(signedIn, Context.user);
            // Signing in with the editor's password replaces Context.user with that editor.
            Assert.True(GdUserLogin.LoginByPassword("editor", "editor123"));
            Assert.Equal("editor", Context.user.userId);
        }

        [Fact]
        public void LoginDialogSignsInAndRemembersThePassword()
        {
            var signedIn = Context.user;
            // Clearing the user first means the user checked after the dialog closes was set by
            // the dialog.
            Context.user = null;
            try
            {
                OnDialog<frmLogin>(f =>
                {
                    Find<TextBox>(f, "txtUserName").Text = "editor";
                    Find<TextBox>(f, "txtPassword").Text = "editor123";
                    Find<CheckBox>(f, "chkRemember").Checked = true;
                    Find<Button>(f, "btnLogin").PerformClick();
                });
                Assert.Equal(DialogResult.OK, new frmLogin().ShowDialog());
                Assert.Equal("editor", Context.user.userId);

                Context.user = null;
                string name = null, password = null;
                // A second dialog only reads the prefilled fields, proving the remember box stored
                // both name and password, then cancels.
                OnDialog<frmLogin>(f =>
                {
                    name = Find<TextBox>(f, "txtUserName").Text;
                    password = Find<TextBox>(f, "txtPassword").Text;
                    Find<Button>(f, "btnCancel").PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, new frmLogin().ShowDialog());
                Assert.Equal("editor", name);
                Assert.Equal("editor123", password);
            }
            finally
            {
                // Restoring the earlier user keeps other tests in the collection unaffected.
                Context.user = signedIn;
            }
        }
    }
}
