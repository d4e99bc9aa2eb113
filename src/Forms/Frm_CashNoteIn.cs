/*
 * Opens the shared cash note form in CashIn mode, with its own title and icon.
 */
namespace GymNote.Forms
{
    public class Frm_CashNoteIn : Frm_CashNote
    {
        public Frm_CashNoteIn() :
          base(Class.Lists.CashNoteType.CashIn)
        {
            Text = "ايصال قبض";
            // Image.FromFile throws if the icon is missing from the startup Images folder.
            IconOptions.Image = System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath + "/Images/" +
                Class.Screens.BtnCashIn.BIcon);
        }
    }
}
