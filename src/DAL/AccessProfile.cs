/*
 * Entity for the AccessProfile table: an integer key and a required profile name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("AccessProfile")]
    public class AccessProfile
    {
        public int ID { get; set; }

        [Required]
        public string Name { get; set; }
    }
}
