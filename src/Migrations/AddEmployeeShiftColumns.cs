namespace GymNote.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AddEmployeeShiftColumns : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddEmployeeShiftColumns));
        
        string IMigrationMetadata.Id
        {
            get { return "202303120932254_hhe"; }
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
            AddColumn("dbo.Emp", "WorkHour", c => c.Int(nullable: false));
            AddColumn("dbo.Emp", "ShiftSTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.Emp", "ShiftETime", c => c.DateTime(nullable: false));
            AddColumn("dbo.PayType", "DayCount", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.PayType", "DayCount");
            DropColumn("dbo.Emp", "ShiftETime");
            DropColumn("dbo.Emp", "ShiftSTime");
            DropColumn("dbo.Emp", "WorkHour");
        }
    }
}
