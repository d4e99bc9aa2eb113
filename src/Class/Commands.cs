/*
 * Helpers for opening forms by class name behind a screen-permission check, building numeric codes
 * and child account codes, and converting objects and images to and from byte arrays. openform
 * creates the form and passes it to FormOpen, which looks up Session.ScreenAccs before showing it.
 * The static helpers share one Random instance and keep no other state.
 */
using DevExpress.XtraEditors;
using GymNote.DAL;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace GymNote.Class
{
    public class Commands
    {
        /// <summary>
        /// Takes the first type in this assembly whose simple Name equals frmName, so the form
        /// needs a parameterless constructor. Any showMode other than "Show" opens a dialog, and
        /// any instanceMode other than "Single" always creates a new window.
        /// </summary>
        public void openform(string frmName, string showMode, string instanceMode)
        {
            // showMode = "Show"  "ShowDialog";

            Form frm = null;

            Type formType = Assembly.GetExecutingAssembly().GetTypes()
                        .FirstOrDefault(x => x.Name == frmName);
            if (formType != null)
            {
                frm = Activator.CreateInstance(formType) as Form;

                if (instanceMode == "Single")
                {
                    // Setting Name makes both the OpenForms lookup and FormOpen's permission
                    // lookup use frmName.
                    frm.Name = frmName;
                    // if frm open
                    if (Application.OpenForms[frm.Name] != null)
                    {
                        // A form already open under that name is reused, and the instance just
                        // created is never shown.
                        frm = Application.OpenForms[frm.Name] as Form;
                    }
                    else
                    {
                        //frm not open
                        if (showMode == "Show") FormOpen(frm); else
                            FormOpen(frm, true);
                    }

                    //bring form to front
                    frm.BringToFront();
                }
                else // Modul
                {
                    if (showMode == "Show") FormOpen(frm); else FormOpen(frm, true);
                }

            }
        }

        /// <summary>
        /// Shows the form only when Session.ScreenAccs holds a "Button" entry for its screen name
        /// with CanOpen true. With no entry, nothing appears and no message is shown.
        /// SingleOrDefault throws if two entries match.
        /// </summary>
        public void FormOpen(Form frm, bool OpenInDialog = false, string FrmInScreen = "")
        {

           ScreenProfiles scr = (from x in Session.ScreenAccs
                               where x.ScreenName == frm.Name && x.typ == "Button"
                               select x).SingleOrDefault();

            // A non-empty FrmInScreen replaces the first lookup, so another screen's permission
            // controls this form.
            if (FrmInScreen != string.Empty)
            {

                scr = (from x in Session.ScreenAccs
                                   where x.ScreenName == FrmInScreen && x.typ == "Button"
                                   select x).SingleOrDefault();
            }
            if (scr != null)
            {


                if (scr.CanOpen)
                {
                    if (OpenInDialog)
                    {
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm.Show();
                    }


                }
                else
                {
                    XtraMessageBox.Show("ليس لديك الصلاحية", "غير مصرح", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
           

        }

        // One generator for all calls: a new time-seeded one per call repeats its digits within a tick.
        static readonly Random random = new Random();

        /// <summary>
        /// Result is Type, then the trailing digits of Icode, then two random digits. A non-digit
        /// resets Number, so Icode "AB12C34" keeps only "34". With Type 3 and random digits 5 and
        /// 7, the result is "33457".
        /// </summary>
        public static string Code(int Type, string Icode)
        {
            string _chars = "0123456789";

            char[] charactersarray = new char[2];

            for (int i = 0; i < charactersarray.Length; i++)
            {

                charactersarray[i] = _chars[random.Next(_chars.Length)];
            }

            var finalstring = new String(charactersarray);
            string Number = "";
            foreach (char c in Icode)
            {
                Number = Char.IsDigit(c) ? Number + c.ToString() : "";
            }
            string NewCode = Type + Number + finalstring;

            return NewCode;


        }

        /// <summary>
        /// Null input returns default(T). Otherwise the deserialized object is cast, which throws
        /// if it is not a T.
        /// </summary>
        public static T FromByte<T>(byte[] Data)
        {
            BinaryFormatter binaryFormatter;
            if (Data == null)
                return default(T);

            binaryFormatter = new BinaryFormatter();
            using (MemoryStream memoryStream = new MemoryStream(Data))
            {
                object obj = binaryFormatter.Deserialize(memoryStream);
                return (T)obj;
            }
        }

        /// <summary>
        /// Counterpart of FromByte: null returns null, and the returned bytes read back through
        /// FromByte&lt;T&gt;.
        /// </summary>
        public static byte[] ToByteArray<T>(T obj)
        {
            if (obj == null)
                return null;

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            using (MemoryStream memoryStream = new MemoryStream())
            {

                binaryFormatter.Serialize(memoryStream, obj);
                return memoryStream.ToArray();
            }
        }
        /// <summary>
        /// Uses a fresh context on each call and returns a copy of the stored bytes, or null if the
        /// user has no such property. Duplicate UserID and PropertyName rows make SingleOrDefault
        /// throw.
        /// </summary>
        public static byte[] GetPropertyValue(string PropertyName, int UserID)
        {
            using (DAL.DB db = new DAL.DB())
            {
                UserProfile profile = db.UserProfiles.Where(x => x.UserID == UserID && x.PropertyName == PropertyName).SingleOrDefault();
                if (profile == null) return null;
                return profile.Value.ToArray();

            }

        }

        /// <summary>
        /// If the argument is left out, the compiler supplies the calling member's name.
        /// </summary>
        public static string GetCallerName([CallerMemberName] string CallerName = "")
        {
            return CallerName;
        }

        /// <summary>
        /// Always encodes as JPEG. Any failure, including a null image, returns null.
        /// </summary>
        public static byte[] getimagebyte(Image image)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {



                try
                {

                    image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return memoryStream.ToArray();
                }
                catch
                {

                    return null;
                }
            }
        }

        public static Image bytetoimage(byte[] bytea)
        {
            Image img;
            try
            {
                byte[] image = bytea;
                // The stream stays open because Image.FromStream needs it for the image's
                // lifetime. A null array throws here, which returns null.
                MemoryStream ms = new MemoryStream(image, false);
                img = Image.FromStream(ms);
            }
            catch
            {
                img = null;
            }
            return img;
        }





        /// <summary>
        /// Finds the largest existing child GUID under P_Code in Session.Accounts. If the query
        /// throws, for example Max over no children, x is 0 and the first child code is built.
        /// </summary>
        public static string MakeNewGUID(long P_Code, int z)
        {
            long x;
            try
            {
                x = Session.Accounts.Where(MaxGUID => MaxGUID.ParentGUID == P_Code).Select(MaxGUID => MaxGUID.GUID).Max();
            }
            catch (Exception)
            {
                x = 0;
            }
            string P_CodeString;

            if (x == 0)
            {
                // For the first child, P_Code 12 with z 3 gives "12" + "001" = "12001".
                P_CodeString = P_Code.ToString() + "1".PadLeft(z, '0');


            }
            else
            {
                // Splits x after as many characters as P_Code has, adds 1 to the rest and pads it
                // to z. For example, x 12007 gives "12" + "008". PadLeft never truncates, so 12999
                // gives "121000".
                P_CodeString = x.ToString().Substring(0, P_Code.ToString().Length) + ((Convert.ToInt64(x.ToString().Substring(P_Code.ToString().Length)) + 1).ToString()).PadLeft(z, '0');

            }
            return P_CodeString;
        }
    }
}
