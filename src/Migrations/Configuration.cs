/*
 * Configures Entity Framework migrations for the DB context so schema changes apply automatically;
 * seeding adds no data.
 */
namespace GymNote.Migrations
{
    using DAL;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<GymNote.DAL.DB>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
            // Lets automatic migrations drop columns or tables even when stored data is lost.
            AutomaticMigrationDataLossAllowed = true;
        }

        protected override void Seed(GymNote.DAL.DB context)
        {
        }
    }
}
