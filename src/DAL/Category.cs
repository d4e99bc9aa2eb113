/*
 * Entity for the Category table: besides the int key, each row carries an integer Code, a
 * ParentCode and a required name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GymNote.DAL
{
    [Table("Category")]
    public class Category
    {
        public int ID { get; set; }
        public int Code { get; set; }
        [Required]
        public string Name { get; set; }
        public int ParentCode { get; set; }
    }
}
