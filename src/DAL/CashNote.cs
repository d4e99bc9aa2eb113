/*
 * Entity for the CashNote table: one row per note, with an IsCashIn flag, a required Code and
 * Notes, a date, store, part and employee ids, and an amount and discount value stored as doubles.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("CashNote")]
    public class CashNote
    {
        public int ID { get; set; }
        public bool IsCashIn { get; set; }
        [Required]
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public int StoreID { get; set; }
        public int PartID { get; set; }
        public double Amount { get; set; }
        public double DiscountValue { get; set; }
        public int EmpID { get; set; }
        [Required]
        public string Notes { get; set; }

    }
}
