/*
 * Maps one row of UserLog: which user took which action type on which screen, when, with a
 * required detail text.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("UserLog")]
    public class UserLog
    {
        public int ID { get; set; }

        public int UserID { get; set; }

        public int ScreenID { get; set; }

        public byte ActionType { get; set; }

        public System.DateTime ActionDate { get; set; }

        [Required]
        public string ActionDet { get; set; }
    }
}
