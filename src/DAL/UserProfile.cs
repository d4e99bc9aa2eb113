/*
 * Maps one stored per-user setting, a required byte array under a property name, which
 * Commands.GetPropertyValue reads back.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("UserProfile")]
    public class UserProfile
    {
        public int ID { get; set; }

        public int UserID { get; set; }

        [Required]
        public string PropertyName { get; set; }

        [Required]
        public byte[] Value { get; set; }
    }
}
