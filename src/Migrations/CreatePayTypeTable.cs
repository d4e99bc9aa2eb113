namespace GymNote.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class CreatePayTypeTable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CreatePayTypeTable));
        
        string IMigrationMetadata.Id
        {
            get { return "202303080416247_kksjj"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.PayType",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Amount = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            AddColumn("dbo.CustomerAndVendor", "PayType", c => c.Int(nullable: false));
            DropColumn("dbo.CustomerAndVendor", "Mobile");
            DropColumn("dbo.CustomerAndVendor", "Email");
            DropColumn("dbo.CustomerAndVendor", "IsDealer");
            DropColumn("dbo.CustomerAndVendor", "DealAsBoth");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CustomerAndVendor", "DealAsBoth", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomerAndVendor", "IsDealer", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomerAndVendor", "Email", c => c.String());
            AddColumn("dbo.CustomerAndVendor", "Mobile", c => c.String());
            DropColumn("dbo.CustomerAndVendor", "PayType");
            DropTable("dbo.PayType");
        }
    }
}
