/*
 * Row of the AccessProfileDetail table that pairs a ProfileID with a ScreenID and holds seven
 * permission flags: show, open, add, edit, delete, print and export.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("AccessProfileDetail")]
    public class AccessProfileDetail
    {
        public int ID { get; set; }
        public int ProfileID { get; set; }
        public int ScreenID { get; set; }
        public bool CanShow { get; set; }
        public bool CanOpen { get; set; }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanPrint { get; set; }
        public bool CanExport { get; set; }
    }
}
