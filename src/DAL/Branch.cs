/*
 * Entity for the Branch table, holding a branch's code, names, barcode header, cost calculation
 * setting, contact details, and drawer and check account ids. Code, Name_AR, BarcodeHeader,
 * Address and Phone are marked required, so validation rejects them when null or empty; the other
 * strings may be left null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("Branch")]
    public class Branch
    {
        public int ID { get; set; }

        [Required]
        public string Code { get; set; }

        [Required]
        public string Name_AR { get; set; }
        public string Name_EN { get; set; }

        [Required]
        public string BarcodeHeader { get; set; }

        public int CostCalculation { get; set; }

        [Required]
        public string Address { get; set; }

        [Required]
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public int DrawerID { get; set; }
        public int CheckAccID { get; set; }


    }
}
