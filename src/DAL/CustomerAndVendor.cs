/*
 * Entity for the CustomerAndVendor table, with an IsCustomer flag on each row. Code, Name_AR and
 * Phone are required; Sex and PayType are plain ints, and Wight and MaxCredit are doubles.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("CustomerAndVendor")]
    public class CustomerAndVendor
    {
        public int ID { get; set; }
        [Required]
        public string Code { get; set; }
        public int AccID { get; set; }
        [Required]
        public string Name_AR { get; set; }
        public string Address { get; set; }
        [Required]
        public string Phone { get; set; }
        public int Sex { get; set; }
        public int PayType { get; set; }
        public double Wight { get; set; }
        public bool IsCustomer { get; set; }
        public double MaxCredit { get; set; }
        public string Notes { get; set; }
    }
}
