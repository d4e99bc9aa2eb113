/*
 * Starts the app: prints the user count from the database to debug output, shows the login form,
 * then runs a message loop with no main form.
 */
using GymNote.DAL;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace GymNote
{
    internal static class Program
    {

        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DB ctx = new DB();
            Debug.Print(ctx.Users.Count().ToString());
           
            new GymNote.Forms.Frm_Login().Show();
            // Without a main form, the loop keeps running after the login form closes until
            // Application.Exit is called.
            Application.Run();
           
        }
    }
}
