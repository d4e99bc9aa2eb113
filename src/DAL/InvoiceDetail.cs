/*
 * One invoice line as stored in the InvoiceDetail table: the invoice it belongs to, the product
 * and unit by ID, the quantity, price, discount and line total.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("InvoiceDetail")]
    public class InvoiceDetail
    {
        public int ID { get; set; }

        public int InvoiceID { get; set; }

        public int ItemID { get; set; }

        public int ItemUnitID { get; set; }

        public double ItemQty { get; set; }

        public double Price { get; set; }

        public double DiscountValue { get; set; }

        public double TotalPrice { get; set; }
    }
}
