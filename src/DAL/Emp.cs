/*
 * Maps one row of the Emp table: an employee's code, personal and contact details, linked account,
 * type and shift settings.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("Emp")]
    public class Emp
    {
        public int ID { get; set; }

        [Required]
        public string EmployeeCode { get; set; }

        [Required]
        public string NameAr { get; set; }

        public System.DateTime BirthDate { get; set; }

        public int Sex { get; set; }

        /// <summary>
        /// Stored as long, while Drawer.AccountID is an int.
        /// </summary>
        public long AccountID { get; set; }

        public long SocialID { get; set; }

        [Required]
        public string Phone_1 { get; set; }

        [Required]
        public string Address { get; set; }

        /// <summary>
        /// Nullable byte column. Commands.getimagebyte and bytetoimage can convert an Image to and
        /// from such bytes.
        /// </summary>
        public byte[] Pic { get; set; }

        public int Type { get; set; }

        public string Notes { get; set; }

        public int WorkHour { get; set; }

        public System.DateTime ShiftSTime { get; set; }
    }
}
