/*
 * Maps a user account with its name, password, employee, branch, screen profile ID and status.
 */
namespace GymNote.DAL
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    /// <summary>
    /// This class has no [Table] attribute, so EF6's default convention names its table Users.
    /// </summary>
    public class User
    {
        public int ID { get; set; }

        [Required]
        public string UserName { get; set; }

        public int Employee { get; set; }

        public int Branch { get; set; }

        public int ScreenProfileID { get; set; }

        [Required]
        public string Password { get; set; }

        public bool Status { get; set; }
    }
}
