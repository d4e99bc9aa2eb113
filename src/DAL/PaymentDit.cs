/*
 * Maps one row of PaymentDit: an amount with a payment type and a drawer, tied to its source
 * record by SourceType and SourceID.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("PaymentDit")]
    public class PaymentDit
    {
        public int ID { get; set; }

        public byte PaymentType { get; set; }

        public int PaymentDrawer { get; set; }

        public double Amount { get; set; }

        public int SourceType { get; set; }

        public int SourceID { get; set; }
    }
}
