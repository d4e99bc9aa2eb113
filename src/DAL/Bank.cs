/*
 * Entity for the Bank table: a required NameAr, an optional NameEn, an AccountID, and IsVisa and
 * Suspended flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("Bank")]
    public class Bank
    {
        public int ID { get; set; }
        [Required]
        public string NameAr { get; set; }
        public string NameEn { get; set; }
        public int AccountID { get; set; }
        public bool IsVisa { get; set; }
        public bool Suspended { get; set; }
    }
}
