namespace GymNote.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class LateOne : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(LateOne));
        
        string IMigrationMetadata.Id
        {
            get { return "202303161554252_LateOne"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
