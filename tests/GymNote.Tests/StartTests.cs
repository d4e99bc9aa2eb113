/*
 * Tests drive the WinForms screens through Ui in the shared "App" collection. They check that
 * login refuses a wrong password or an empty user name without opening a second main form. They
 * also check that a main-window button opens its screen only while the session's screen access
 * allows it.
 */
using GymNote.Class;
using GymNote.Forms;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GymNote.Tests.App;

namespace GymNote.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so they can share one session and main
    /// form.
    /// </summary>
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void Login_RightPairOpensMain_WrongPairAndEmptyNameAreRefused()
        {
            // The session must already be logged in as admin when this test starts.
            Assert.Equal("admin", Session.User.UserName);
            Assert.True(Ui(() => Main.Visible && Main.Pages.TabPages.Count > 0));

            Ui(() =>
            {
                var login = new Frm_Login();
                login.Show();
                login.TxtUserName.Text = "admin";
                login.TxtPassword.Text = "wrong";
                login.BtnLogin.PerformClick();
                // A wrong password only has to set some error on the password field.
                Assert.NotEqual("", login.TxtPassword.ErrorText);
                login.TxtUserName.Text = "";
                login.TxtPassword.Text = "admin";
                login.BtnLogin.PerformClick();
                Assert.Equal("هذا الحقل مطلوب", login.TxtUserName.ErrorText);
                Assert.True(login.Visible);
                // A count of one shows that neither refused attempt opened another main form.
                Assert.Equal(1, Application.OpenForms.OfType<Frm_Main>().Count());
                login.Hide();
            });
        }

        [Fact]
        public void Main_ButtonOpensScreen_ScreenWithoutCanOpenIsRefused()
        {
            // Find searches child controls recursively by name, and Single throws unless exactly
            // one button matches.
            Ui(() => ((Button)Main.Controls.Find("Frm_BranchList", true).Single()).PerformClick());
            var list = Open<Frm_BranchList>();
            Assert.NotNull(list);
            Ui(() => list.Close());

            var scr = Session.ScreenAccs.Single(x => x.ScreenName == "Frm_BranchList");
            // This changes the shared session, so the finally block restores it for later tests.
            scr.CanOpen = false;
            try
            {
                string text = MessageOf(() => ((Button)Main.Controls.Find("Frm_BranchList", true).Single()).PerformClick());
                Assert.Contains("ليس لديك الصلاحية", text);
                Assert.Null(Ui(() => Application.OpenForms.OfType<Frm_BranchList>().FirstOrDefault()));
            }
            finally { scr.CanOpen = true; }
        }
    }
}
