/*
 * Maps one row of StoreLog: a quantity and cost value for a product in a store, tied to its source
 * by type and ID, with insert time and notes.
 */
namespace GymNote.DAL
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("StoreLog")]
    public class StoreLog
    {
        public int ID { get; set; }

        public byte SourceType { get; set; }

        public int SourceID { get; set; }

        public int ProductID { get; set; }

        public int StoreID { get; set; }

        public double Qty { get; set; }

        public bool Transctiontype { get; set; }

        public double CostValue { get; set; }

        public System.DateTime InsertTime { get; set; }

        [Required]
        public string Notes { get; set; }
    }
}
