/*
 * A subscription type in the PayType table: a required name, an amount, and the DayCount that is
 * added to a start date to give the end date.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("PayType")]
    public class PayType
    {
        public int ID { get; set; }

        [Required]
        public string Name { get; set; }

        public double Amount { get; set; }

        public int DayCount { get; set; }
    }
}
