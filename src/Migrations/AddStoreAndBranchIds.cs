namespace GymNote.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AddStoreAndBranchIds : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddStoreAndBranchIds));
        
        string IMigrationMetadata.Id
        {
            get { return "202303080520167_kjku"; }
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
            AddColumn("dbo.CashNote", "StoreID", c => c.Int(nullable: false));
            AddColumn("dbo.Journal", "BranchID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Journal", "BranchID");
            DropColumn("dbo.CashNote", "StoreID");
        }
    }
}
