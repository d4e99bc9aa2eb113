/*
 * Entity for the Account table: the int key, the two long values GUID and ParentGUID, a required
 * name, a Suspended flag, byte DMType, int EndAcc and free-text notes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("Account")]
    public class Account
    {
        public int ID { get; set; }
        public long GUID { get; set; }
        public long ParentGUID { get; set; }

        /// <summary>
        /// Data-annotation validation treats a null or empty Name as invalid.
        /// </summary>
        [Required]
        public string Name { get; set; }

        public bool Suspended { get; set; }
        public byte DMType { get; set; }
        public int EndAcc { get; set; }

        public string Notes { get; set; }

    }
}
