/*
 * Entity for the CustomerPart table, recording an employee id, an int Branch, and two DateTime
 * values, Time and DateDay.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("CustomerPart")]
    public class CustomerPart
    {
        public int ID { get; set; }
        public int EmpID { get; set; }
        public int Branch { get; set; }
        public DateTime Time { get; set; }
        public DateTime DateDay { get; set; }
    }
}
