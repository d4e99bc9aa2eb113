using System.Collections.Generic;

namespace GymNote.Class
{
    /// <summary>
    /// One entry of the screen tree (page, group or button) with the access flags of the logged-in
    /// user. ScreenID follows construction order, which is the textual order of Screens.
    /// </summary>
    public class ScreenProfiles
    {
        static int lastID = 0;

        public ScreenProfiles(string name, ScreenProfiles parent, string type, string icon)
        {
            ScreenID = ++lastID;
            ScreenName = name;
            Parent = parent;
            typ = type;
            BIcon = icon;
            Actions = new List<Lists.Actions>();
        }

        public int ScreenID { get; }
        public string ScreenName { get; set; }
        public ScreenProfiles Parent { get; set; }
        public string typ { get; set; }
        public string BIcon { get; set; }
        public string ScreenText { get; set; }
        public List<Lists.Actions> Actions { get; set; }

        public bool CanShow { get; set; }
        public bool CanOpen { get; set; }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanPrint { get; set; }
        public bool CanExport { get; set; }
    }
}
