/*
 * Opens the shared cash note form in CashOut mode, with its own title and icon.
 */
namespace GymNote.Forms
{
    public class Frm_CashNoteOut : Frm_CashNote
    {
        public Frm_CashNoteOut() : 
            base(Class.Lists.CashNoteType.CashOut)
        {
            Text = "ايصال دفع";
            // Image.FromFile throws if the icon is missing from the startup Images folder.
            IconOptions.Image = System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath + "/Images/" +
                Class.Screens.BtnCashOut.BIcon);
        }
    }
}
