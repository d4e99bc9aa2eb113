using GymNote.Forms;
using Npgsql;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GymNote.Tests
{
    /// <summary>
    /// Runs the program's UI thread with its message loop, logs in as the seeded admin through
    /// Frm_Login, and lets tests act on that thread as a user would.
    /// </summary>
    public class App
    {
        static Form host;
        public static Frm_Main Main;

        public App()
        {
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                host = new Form();
                var h = host.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            Ui(() =>
            {
                var login = new Frm_Login();
                login.Show();
                login.TxtUserName.Text = "admin";
                login.TxtPassword.Text = "admin";
                login.BtnLogin.PerformClick();
            });
            Main = Ui(() => Application.OpenForms.OfType<Frm_Main>().Single());
        }

        public static void Ui(Action a) => host.Invoke(a);
        public static T Ui<T>(Func<T> f) => (T)host.Invoke(f);

        /// <summary>Starts the action on the UI thread without waiting for it.</summary>
        public static void Post(Action a) => host.BeginInvoke(a);

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            for (int t = 0; t < ms; t += 50)
            {
                if (Ui(condition)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public static T Open<T>() where T : Form
        {
            T f = null;
            WaitFor(() => (f = Application.OpenForms.OfType<T>().LastOrDefault()) != null);
            return f;
        }

        /// <summary>
        /// Runs an action that shows a modal window of type T, hands the window to the test, then
        /// closes it and waits for the action to end.
        /// </summary>
        public static void Modal<T>(Action action, Action<T> answer) where T : Form
        {
            var before = Ui(() => Application.OpenForms.OfType<T>().ToList());
            var done = new ManualResetEvent(false);
            Exception error = null;
            Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            T dialog = null;
            Assert.True(WaitFor(() => (dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => !before.Contains(x))) != null || done.WaitOne(0)), "no window");
            Assert.NotNull(dialog);
            Ui(() => { answer(dialog); if (dialog.Visible) dialog.Close(); });
            Assert.True(done.WaitOne(10000));
            if (error != null) throw error;
        }

        /// <summary>The text of the message box that the action shows.</summary>
        public static string MessageOf(Action action)
        {
            string text = null;
            // Mono's message box draws its text itself and keeps it in a private field.
            Modal<Form>(action, f => text = string.Join(" ", f.GetType()
                .GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))) + " " + f.Text);
            return text;
        }

        /// <summary>A control or value the form keeps in a field, whatever its access.</summary>
        public static T Get<T>(object form, string field)
        {
            for (var t = form.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, field);
        }

        public static object Sql(string sql, params object[] values)
        {
            using (var c = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DB"].ConnectionString))
            {
                c.Open();
                var cmd = new NpgsqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App> { }
}
