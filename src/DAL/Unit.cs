/*
 * Maps one row of the Unit table, which holds a unit with a required name.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Unit")]
    public class Unit
    {
        public int ID { get; set; }

        [Required]
        public string UnitName { get; set; }
    }
}
