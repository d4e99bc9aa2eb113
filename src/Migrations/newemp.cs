/*
 * Reshapes dbo.Emp by moving five columns to new names through add, copy and drop, adding
 * AccountID, and making Address required. Down restores the old schema in the opposite order.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class newemp : DbMigration
    {
        public override void Up()
        {
            // New columns come before the old ones are dropped, and the data in Code, Name, BDate,
            // Phone and IdNum is copied across before the drop.
            AddColumn("dbo.Emp", "EmployeeCode", c => c.String(nullable: false, maxLength: 128, fixedLength: true));
            AddColumn("dbo.Emp", "NameAr", c => c.String(nullable: false));
            AddColumn("dbo.Emp", "BirthDate", c => c.DateTime(nullable: false));
            // AccountID is the one new column with no old counterpart, so the UPDATE below gives
            // it no value.
            AddColumn("dbo.Emp", "AccountID", c => c.Long(nullable: false));
            AddColumn("dbo.Emp", "SocialID", c => c.Long(nullable: false));
            AddColumn("dbo.Emp", "Phone_1", c => c.String(nullable: false));
            AlterColumn("dbo.Emp", "Address", c => c.String(nullable: false));
            // Copies each old column into its new one; IdNum holds text, so it is cast to bigint
            // for SocialID, e.g. '123' becomes 123.
            Sql("UPDATE \"dbo\".\"Emp\" SET \"EmployeeCode\" = \"Code\", \"NameAr\" = \"Name\", \"BirthDate\" = \"BDate\", \"Phone_1\" = \"Phone\", \"SocialID\" = CAST(\"IdNum\" AS bigint)");
            DropColumn("dbo.Emp", "Code");
            DropColumn("dbo.Emp", "Name");
            DropColumn("dbo.Emp", "BDate");
            DropColumn("dbo.Emp", "Phone");
            DropColumn("dbo.Emp", "IdNum");
        }
        
        public override void Down()
        {
            // Down recreates the old columns but copies no data back from the new ones, so their
            // values are lost when those are dropped.
            AddColumn("dbo.Emp", "IdNum", c => c.String(nullable: false));
            AddColumn("dbo.Emp", "Phone", c => c.String(nullable: false));
            AddColumn("dbo.Emp", "BDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.Emp", "Name", c => c.String(nullable: false));
            // Code comes back with a fixed length of 10, against 128 for EmployeeCode.
            AddColumn("dbo.Emp", "Code", c => c.String(nullable: false, maxLength: 10, fixedLength: true));
            AlterColumn("dbo.Emp", "Address", c => c.String());
            DropColumn("dbo.Emp", "Phone_1");
            DropColumn("dbo.Emp", "SocialID");
            DropColumn("dbo.Emp", "AccountID");
            DropColumn("dbo.Emp", "BirthDate");
            DropColumn("dbo.Emp", "NameAr");
            DropColumn("dbo.Emp", "EmployeeCode");
        }
    }
}
