/*
 * Entity for the CustomerReg table: a customer id with start and end dates, an integer RegType and
 * an integer VDays.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("CustomerReg")]
    public class CustomerReg
    {
        public int ID { get; set; }
        [Required]
        public int CusID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int RegType { get; set; }
        public int VDays { get; set; }
    }
}
