/*
 * A migration with no schema operations, so applying or reverting it changes nothing.
 */
namespace GymNote.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class LastOne : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
