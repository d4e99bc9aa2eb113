/*
 * A product row in the Product table, with a required Code and Name, its category by ID, an
 * optional image as bytes and a Suspended flag.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Product")]
    public class Product
    {
        public int ID { get; set; }

        [Required]
        public string Code { get; set; }

        [Required]
        public string Name { get; set; }

        public string Descreption { get; set; }

        public int CategoryID { get; set; }

        public byte[] Image { get; set; }

        public bool Suspended { get; set; }
    }
}
