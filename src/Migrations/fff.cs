/*
 * Adds two optional string columns, Address and Notes, to dbo.Emp; Down drops them in reverse
 * order, losing any data they held.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class fff : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Emp", "Address", c => c.String());
            AddColumn("dbo.Emp", "Notes", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Emp", "Notes");
            DropColumn("dbo.Emp", "Address");
        }
    }
}
