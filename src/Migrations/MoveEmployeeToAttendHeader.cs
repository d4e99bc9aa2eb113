namespace GymNote.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class MoveEmployeeToAttendHeader : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MoveEmployeeToAttendHeader));
        
        string IMigrationMetadata.Id
        {
            get { return "202303121512119_kkji"; }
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
            AddColumn("dbo.EmpAttendHeader", "EmpID", c => c.Int(nullable: false));
            DropColumn("dbo.Attendance", "DateDay");
            DropColumn("dbo.EmpAttendHeader", "AttendID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.EmpAttendHeader", "AttendID", c => c.Int(nullable: false));
            AddColumn("dbo.Attendance", "DateDay", c => c.DateTime(nullable: false));
            DropColumn("dbo.EmpAttendHeader", "EmpID");
        }
    }
}
