/*
 * Links a product to one of its units in the ProductUnit table, with that unit's factor, buy
 * price, price range, discount and barcode.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ProductUnit")]
    public class ProductUnit
    {
        public int ID { get; set; }

        public int ProductID { get; set; }

        public int UnitID { get; set; }

        public double Factor { get; set; }

        public double BuyPrice { get; set; }

        public double MinPrice { get; set; }

        public double MaxPrice { get; set; }

        public double Discount { get; set; }

        public string Barcode { get; set; }
    }
}
