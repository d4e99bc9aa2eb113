/*
 * Maps one row of InvoiceHeader: an invoice's type, code, party, dates and money totals, plus the
 * branch, drawer and employee it belongs to.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("InvoiceHeader")]
    public class InvoiceHeader
    {
        public int ID { get; set; }

        public byte InvoiceType { get; set; }

        [Required]
        public string Code { get; set; }

        public int PartID { get; set; }

        public System.DateTime Date { get; set; }

        /// <summary>
        /// Nullable column, so an invoice may have no delivery date, while PostDate below cannot be
        /// null.
        /// </summary>
        public Nullable<System.DateTime> DelivaryDate { get; set; }

        public string ShippingAddress { get; set; }

        public bool DelayPost { get; set; }

        public System.DateTime PostDate { get; set; }

        /// <summary>
        /// The money fields are stored as double columns, and this class enforces no relation
        /// between them.
        /// </summary>
        public double Total { get; set; }

        public double DiscountValue { get; set; }

        public double DiscountRation { get; set; }

        public double Tax { get; set; }

        public double TaxValue { get; set; }

        public double Expences { get; set; }

        public double Net { get; set; }

        public double Paid { get; set; }

        public double Remain { get; set; }

        public int Branch { get; set; }

        public int Drawer { get; set; }

        public int EmpID { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Nullable, so an invoice may have no source ID.
        /// </summary>
        public Nullable<int> SourceID { get; set; }
    }
}
