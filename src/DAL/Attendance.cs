/*
 * Entity for the Attendance table, storing a single DateTime against a HeaderID, keyed by its own
 * int ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("Attendance")]
    public class Attendance
    {
        public int ID { get; set; }
        public int HeaderID { get; set; }
        public DateTime Time { get; set; }
    }
}
