/*
 * Changes CustomerReg.EndDate to a required datetime column; rolling back makes it a required
 * integer again.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LateOne : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.CustomerReg", "EndDate", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Reverting brings back the integer type the column had before Up.
            AlterColumn("dbo.CustomerReg", "EndDate", c => c.Int(nullable: false));
        }
    }
}
