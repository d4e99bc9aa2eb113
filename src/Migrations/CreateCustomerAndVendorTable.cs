/*
 * Up creates dbo.CustomerAndVendor and then drops dbo.Customer, while Down recreates dbo.Customer
 * with its earlier columns and drops the new table. No rows are copied between the two tables in
 * either direction, so applying this migration discards existing Customer data.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CreateCustomerAndVendorTable : DbMigration
    {
        public override void Up()
        {
            // ID is an identity primary key. PhoneNumber2, Email, City, Country and Description
            // may be null, and every other column needs a value on insert. Name_EN is a double.
            CreateTable(
                "dbo.CustomerAndVendor",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        MemberCode = c.Int(nullable: false),
                        PhoneNumber1 = c.String(nullable: false),
                        PhoneNumber2 = c.String(),
                        Email = c.String(),
                        Address = c.String(nullable: false),
                        postionId = c.Int(nullable: false),
                        City = c.String(),
                        Country = c.String(),
                        Gender = c.Boolean(nullable: false),
                        isReliable = c.Boolean(nullable: false),
                        Name_EN = c.Double(nullable: false),
                        isMemberYashlar = c.Boolean(nullable: false),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            // This runs only after CreateTable, so an error while creating the new table leaves
            // dbo.Customer in place.
            DropTable("dbo.Customer");
        }
        
        public override void Down()
        {
            // This restores the Customer shape, including Joining_date, Birth_date and Image,
            // which the new table lacks. The recreated table starts empty.
            CreateTable(
                "dbo.Customer",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        PhoneNumber1 = c.String(nullable: false),
                        MemberCode = c.Int(nullable: false),
                        Joining_date = c.DateTime(nullable: false),
                        Email = c.String(nullable: false),
                        postionId = c.Int(nullable: false),
                        Birth_date = c.DateTime(nullable: false),
                        Image = c.Binary(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Dropping CustomerAndVendor here deletes every row added to it since Up ran.
            DropTable("dbo.CustomerAndVendor");
        }
    }
}
