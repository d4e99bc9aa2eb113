/*
 * Maps one row of the Expanse table: a coded, dated amount tied by ID to a store, a party and an
 * employee.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Expanse")]
    public class Expanse
    {
        public int ID { get; set; }

        [Required]
        public string Code { get; set; }

        public System.DateTime Date { get; set; }

        public int StoreID { get; set; }

        public int PartID { get; set; }

        public double Amount { get; set; }

        public int EmpID { get; set; }

        /// <summary>
        /// A null Notes fails validation on save.
        /// </summary>
        [Required]
        public string Notes { get; set; }
    }
}
