/*
 * Entity for the CompanyInfo table, with a required name, address and Phone_1, plus Logo bytes
 * mapped to a SQL Server image column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("CompanyInfo")]
    public class CompanyInfo
    {
        public int ID { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        public string Address { get; set; }

        [Required]
        public string Phone_1 { get; set; }

        [Column(TypeName = "image")]
        public byte[] Logo { get; set; }
    }
}
