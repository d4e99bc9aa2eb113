/*
 * Maps one row of EmpAttendHeader, which links an employee ID to a date and a branch number.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("EmpAttendHeader")]
    public class EmpAttendHeader
    {
        public int ID { get; set; }

        [Required]
        public int EmpID { get; set; }

        public System.DateTime Date { get; set; }

        public int Branch { get; set; }
    }
}
