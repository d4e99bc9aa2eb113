/*
 * Maps one row of the Drawer table: a drawer's name, linked account, start date, balances and
 * suspended flag.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Drawer")]
    public class Drawer
    {
        public int ID { get; set; }

        /// <summary>
        /// [Required] makes Name a non-null column, and a null Name fails EF validation on save.
        /// </summary>
        [Required]
        public string Name { get; set; }

        public int AccountID { get; set; }

        public System.DateTime StartDate { get; set; }

        public double StartBalance { get; set; }

        public double ZeroBalance { get; set; }

        public bool Suspended { get; set; }

        public string Note { get; set; }
    }
}
