/*
 * Configures Entity Framework migrations for the exam context so schema changes apply
 * automatically, and no seed data is added.
 */
using System.Data.Entity.Migrations;
using Wellazo.Exams.DataAccess.Contexts;

namespace Migrations2
{
    internal sealed class ExamDbMigrationConfiguration : DbMigrationsConfiguration<ExamDbContext>
    {
        public ExamDbMigrationConfiguration()
        {
            base.AutomaticMigrationsEnabled = true;
        }

        protected override void Seed(ExamDbContext context)
        {
        }
    }
}
