namespace GymNote.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class MoveAttendanceToHeader : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MoveAttendanceToHeader));
        
        string IMigrationMetadata.Id
        {
            get { return "202303121205543_jjfs"; }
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
            AddColumn("dbo.Attendance", "HeaderID", c => c.Int(nullable: false));
            AddColumn("dbo.EmpAttendHeader", "Branch", c => c.Int(nullable: false));
            DropColumn("dbo.Attendance", "EmpID");
            DropColumn("dbo.Attendance", "Branch");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Attendance", "Branch", c => c.Int(nullable: false));
            AddColumn("dbo.Attendance", "EmpID", c => c.Int(nullable: false));
            DropColumn("dbo.EmpAttendHeader", "Branch");
            DropColumn("dbo.Attendance", "HeaderID");
        }
    }
}
