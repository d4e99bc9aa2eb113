/*
 * Removes the ShiftETime column from the Emp table; rolling back re-adds it as a required
 * datetime.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EmployeeShiftTimeMigration : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Emp", "ShiftETime");
        }
        
        public override void Down()
        {
            // Values dropped by Up are not brought back.
            AddColumn("dbo.Emp", "ShiftETime", c => c.DateTime(nullable: false));
        }
    }
}
