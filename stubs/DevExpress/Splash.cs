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

        /// <summary>Receives what SplashScreenManager.SendCommand sends.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>Shows the splash form on the calling thread, painted at once, until CloseForm.</summary>
    public class SplashScreenManager
    {
        static Form current;

        public static bool IsSplashFormVisible => current != null && !current.IsDisposed && current.Visible;

        public static void ShowForm(Type splashFormType) => ShowForm(null, splashFormType, true, true);
        public static void ShowForm(Form parentForm, Type splashFormType) => ShowForm(parentForm, splashFormType, true, true);

        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            CloseForm();
            current = (Form)Activator.CreateInstance(splashFormType);
            current.Show();
            current.Refresh();
            Application.DoEvents();
        }

        public static void CloseForm() => CloseForm(false);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (current == null || current.IsDisposed)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form is not shown");
                return;
            }
            current.Close();
            current.Dispose();
            current = null;
        }

        public static void SendCommand(Enum cmd, object arg)
        {
            (current as SplashScreen)?.ProcessCommand(cmd, arg);
            current?.Refresh();
        }
    }
}
