/*
 * Maps one row of the Journal table: debit and credit amounts against an account ID, with a date,
 * a source type and ID, and a branch.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Journal")]
    public class Journal
    {
        public int ID { get; set; }

        public int AccID { get; set; }

        /// <summary>
        /// Code is a long here, unlike the string codes of InvoiceHeader and Expanse.
        /// </summary>
        public long Code { get; set; }

        public double Debit { get; set; }

        public double Credit { get; set; }

        public System.DateTime TransactionDate { get; set; }

        public int SourceType { get; set; }

        public int SourceID { get; set; }

        [Required]
        public string Note { get; set; }

        [Required]
        public int BranchID { get; set; }
    }
}
