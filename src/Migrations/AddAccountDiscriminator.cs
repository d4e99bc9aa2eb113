/*
 * Up adds a required Discriminator text column of at most 128 characters to dbo.Account, and Down
 * drops it again.
 */
namespace GymNote.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddAccountDiscriminator : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Account", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Account", "Discriminator");
        }
    }
}
