/*
 * Up adds a required double column Wight to dbo.CustomerAndVendor and drops Name_EN, while Down
 * re-adds Name_EN as a nullable string and drops Wight.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ReplaceCustomerAndVendorNameWithWeight : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerAndVendor", "Wight", c => c.Double(nullable: false));
            DropColumn("dbo.CustomerAndVendor", "Name_EN");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CustomerAndVendor", "Name_EN", c => c.String());
            DropColumn("dbo.CustomerAndVendor", "Wight");
        }
    }
}
