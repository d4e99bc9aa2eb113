using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// Checks the user name and password against Users; on success loads the session, starts the
    /// watchers and opens the main window. Closing it without logging in ends the program.
    /// </summary>
    public class Frm_Login : XtraForm
    {
        public TextEdit TxtUserName;
        public TextEdit TxtPassword;
        public SimpleButton BtnLogin;

        public Frm_Login()
        {
            Text = "تسجيل الدخول";
            Name = "Frm_Login";
            RightToLeft = RightToLeft.Yes;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 150);

            TxtUserName = new TextEdit() { Name = "TxtUserName", Location = new Point(20, 20), Size = new Size(200, 22) };
            TxtPassword = new TextEdit() { Name = "TxtPassword", Location = new Point(20, 55), Size = new Size(200, 22) };
            TxtPassword.Properties.PasswordChar = '*';
            BtnLogin = new SimpleButton() { Name = "BtnLogin", Text = "دخول", Location = new Point(20, 95), Size = new Size(100, 30) };
            Controls.Add(new LabelControl() { Text = "اسم المستخدم", Location = new Point(235, 23) });
            Controls.Add(new LabelControl() { Text = "كلمة المرور", Location = new Point(235, 58) });
            Controls.AddRange(new Control[] { TxtUserName, TxtPassword, BtnLogin });
            AcceptButton = BtnLogin;

            BtnLogin.Click += BtnLogin_Click;
            FormClosed += (s, e) => { if (Session.User == null) Application.Exit(); };
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            TxtUserName.ErrorText = TxtPassword.ErrorText = "";
            bool valid = TxtUserName.IsStringValid();
            if (!TxtPassword.IsStringValid() || !valid) return;

            string name = TxtUserName.Text.Trim(), pass = TxtPassword.Text;
            User user;
            using (DB db = new DB())
                user = db.Users.FirstOrDefault(x => x.UserName == name && x.Password == pass && x.Status);
            if (user == null)
            {
                TxtPassword.ErrorText = "اسم المستخدم او كلمة المرور غير صحيحة";
                return;
            }

            SplashScreenManager.ShowForm(typeof(Starter));
            try
            {
                Session.SetUser(user);
                DB_Watcher.Start();
            }
            finally
            {
                SplashScreenManager.CloseForm();
            }
            new Frm_Main().Show();
            Close();
        }
    }
}
