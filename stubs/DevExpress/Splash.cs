// Stand-in for DevExpress.XtraSplashScreen (not served here): SplashScreen as a borderless centred form and SplashScreenManager showing one at a time, over System.Windows.Forms.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>Shows the splash form on the calling thread, painted at once, until CloseForm.</summary>
    public class SplashScreenManager
    {
        static Form current;

        public static void ShowForm(Type splashFormType)
        {
            CloseForm();
            current = (Form)Activator.CreateInstance(splashFormType);
            current.Show();
            current.Refresh();
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (current == null || current.IsDisposed) return;
            current.Close();
            current.Dispose();
            current = null;
        }
    }
}
