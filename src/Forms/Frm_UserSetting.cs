using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GymNote.Class;
using GymNote.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// A user (name, password, employee, branch, access profile, status) and every setting of
    /// UserSettingTemplate, stored as one UserProfile row per property for that user.
    /// </summary>
    public class Frm_UserSetting : Frm_Parent
    {
        User user;
        Panel body;
        int rowY = 10, settingsTop;
        readonly List<Control> settingRows = new List<Control>();
        TextEdit UserName, Password;
        LookUpEdit LkpEmployee, LkpBranch, LkpProfile;
        ToggleSwitch Status;
        BarButtonItem BtnList;
        readonly List<Tuple<BaseEdit, PropertyInfo>> settings = new List<Tuple<BaseEdit, PropertyInfo>>();

        public Frm_UserSetting()
        {
            InitializeComponent();
            FormInfo();
            New();
        }

        public Frm_UserSetting(int id)
        {
            InitializeComponent();
            FormInfo();
            using (DB db = new DB())
                user = db.Users.Single(x => x.ID == id);
            GetData();
        }

        public override void New()
        {
            user = new User() { Status = true };
            base.New();
        }

        /// <summary>
        /// The settings editors are rebuilt for each user, holding the values the template reads
        /// for that user's ID. Enum settings are edited through int lookups.
        /// </summary>
        public override void GetData()
        {
            UserName.Text = user.UserName;
            Password.Text = user.Password;
            LkpEmployee.EditValue = user.Employee;
            LkpBranch.EditValue = user.Branch;
            LkpProfile.EditValue = user.ScreenProfileID;
            Status.EditValue = user.Status;
            PartID = user.ID;
            PartName = user.UserName;

            settingRows.ForEach(c => c.Dispose());
            settingRows.Clear();
            settings.Clear();
            body.AutoScrollPosition = new System.Drawing.Point(0, 0);
            rowY = settingsTop;
            var template = new UserSettingTemplate(user.ID);
            foreach (PropertyInfo section in typeof(UserSettingTemplate).GetProperties())
            {
                rowY += 8;
                Row(UserSettingTemplate.PropCaption(section.Name), null);
                object values = section.GetValue(template);
                foreach (PropertyInfo prop in section.PropertyType.GetProperties())
                {
                    object value = prop.GetValue(values);
                    BaseEdit edit = UserSettingTemplate.PropControl(prop.Name, value is Enum ? Convert.ToInt32(value) : value);
                    if (edit == null) continue;
                    Row(UserSettingTemplate.PropCaption(prop.Name), edit);
                    settings.Add(Tuple.Create(edit, prop));
                }
            }
        }

        public override void SetData()
        {
            user.UserName = UserName.Text.Trim();
            user.Password = Password.Text;
            user.Employee = Convert.ToInt32(LkpEmployee.EditValue);
            user.Branch = Convert.ToInt32(LkpBranch.EditValue);
            user.ScreenProfileID = Convert.ToInt32(LkpProfile.EditValue);
            user.Status = Convert.ToBoolean(Status.EditValue);
        }

        public override bool IsDataValid()
        {
            int errors = 0;
            using (DB db = new DB())
            {
                string name = UserName.Text.Trim();
                if (db.Users.Any(x => x.UserName == name && x.ID != user.ID))
                {
                    UserName.ErrorText = "هذاالاسم موجود مسبقا";
                    errors++;
                }
            }
            errors += Class.Validate.IsStringValid(UserName) ? 0 : 1;
            errors += Class.Validate.IsStringValid(Password) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpEmployee) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpBranch) ? 0 : 1;
            errors += Class.Validate.IsEditValueValidAndNotZero(LkpProfile) ? 0 : 1;
            return errors == 0;
        }

        /// <summary>
        /// The user's previous settings rows are replaced by one row per property, its value
        /// converted to the property's type so the template reads it back.
        /// </summary>
        public override void Save()
        {
            SetData();
            using (DB db = new DB())
            {
                db.Users.AddOrUpdate(user);
                db.SaveChanges();
                db.UserProfiles.RemoveRange(db.UserProfiles.Where(x => x.UserID == user.ID));
                foreach (var s in settings)
                {
                    Type type = s.Item2.PropertyType;
                    object v = s.Item1.EditValue;
                    object value = v == null || v is DBNull ? Activator.CreateInstance(type)
                        : type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(v))
                        : Convert.ChangeType(v, type);
                    db.UserProfiles.Add(new UserProfile() { UserID = user.ID, PropertyName = s.Item2.Name, Value = Commands.ToByteArray(value) });
                }
                db.SaveChanges();
            }
            PartID = user.ID;
            PartName = user.UserName;
            base.Save();
        }

        /// <summary>
        /// The list reopens a settings form when it closes, so this one closes.
        /// </summary>
        void OpenList()
        {
            new Frm_UsersList().Show();
            Close();
        }

        /// <summary>
        /// A caption with its editor; a caption alone is a section header. Rows added after
        /// settingsTop are the settings, rebuilt by GetData.
        /// </summary>
        void Row(string caption, Control editor)
        {
            int right = ClientSize.Width - 30;
            var label = new LabelControl() { Text = caption, Location = new System.Drawing.Point(right - 200, rowY + 3), Size = new System.Drawing.Size(200, 20) };
            if (editor == null) label.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
            body.Controls.Add(label);
            if (settingsTop > 0) settingRows.Add(label);
            if (editor != null)
            {
                editor.Width = 200;
                editor.Location = new System.Drawing.Point(right - 210 - editor.Width, rowY);
                body.Controls.Add(editor);
                if (settingsTop > 0) settingRows.Add(editor);
            }
            rowY += (editor?.Height ?? 20) + 6;
        }

        private void InitializeComponent()
        {
            Name = "Frm_UserSetting";
            Text = "المستخدمين";
            ClientSize = new System.Drawing.Size(480, 620);
            StartPosition = FormStartPosition.CenterScreen;
            body = new Panel() { Dock = DockStyle.Fill, AutoScroll = true };
            UserName = new TextEdit();
            Password = new TextEdit();
            foreach (TextBox box in Password.Controls.OfType<TextBox>()) box.UseSystemPasswordChar = true;
            LkpEmployee = new LookUpEdit();
            LkpBranch = new LookUpEdit();
            LkpProfile = new LookUpEdit();
            Status = new ToggleSwitch();
            Status.Properties.OnText = "فعال";
            Status.Properties.OffText = "موقوف";
            Class.Validate.IntializeData(LkpEmployee, Session.Employee, "ID", "NameAr");
            Class.Validate.IntializeData(LkpBranch, Session.Branch, "ID", "Name_AR");
            using (DB db = new DB())
                Class.Validate.IntializeData(LkpProfile, db.AccessProfiles.ToList(), "ID", "Name");
            Row("اسم المستخدم", UserName);
            Row("كلمة المرور", Password);
            Row("الموظف", LkpEmployee);
            Row("الفرع", LkpBranch);
            Row("مجموعة الصلاحيات", LkpProfile);
            Row("الحالة", Status);
            settingsTop = rowY;
            Controls.Add(body);
            body.BringToFront();
            BtnList = new BarButtonItem(barManager, "قائمة المستخدمين");
            toolBar.AddItem(BtnList);
            BtnList.ItemClick += (s, e) => OpenList();
            BtnNew.Visibility = BarItemVisibility.Always;
        }
    }
}
