/*
 * Creates the Expanse table for a named, dated cost entry with user, branch, total and notes;
 * rolling back drops it.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ExpanseTableMigration : DbMigration
    {
        public override void Up()
        {
            // Every column is required, so inserts need non-null ExpanseName and Notes. ID is a
            // database-generated identity used as the primary key.
            CreateTable(
                "dbo.Expanse",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        ExpanseName = c.String(nullable: false),
                        ExpanseDate = c.DateTime(nullable: false),
                        ExpanseCost = c.Int(nullable: false),
                        UserID = c.Int(nullable: false),
                        Total = c.Double(nullable: false),
                        BranchID = c.Int(nullable: false),
                        Notes = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every stored row.
            DropTable("dbo.Expanse");
        }
    }
}
