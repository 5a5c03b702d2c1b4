/*
 * Entity Framework context for the exam database over SQLite, built from a connection string or an
 * open connection. When the model is built, table names are not pluralized, mapping classes are
 * loaded from this assembly, and an initializer rebuilds the database whenever the model changes.
 */
using System.Data.Common;
using System.Data.Entity;
using Wellazo.Data.Entity;
using Wellazo.Data.Entity.Core;
using SQLite.CodeFirst;

namespace Wellazo.Exams.DataAccess.Contexts
{
    public class ExamDbContext : DbContextExtension
    {
        public ExamDbContext(string connectString)
            : base(connectString)
        {
        }

        public ExamDbContext(DbConnection connection)
            : base(connection, true)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, a table lacking a Table attribute would get a plural name, e.g. Paper
            // would map to Papers.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
            modelBuilder.Configurations.AddFromAssembly(typeof(ExamDbContext).Assembly);
            // Paper and QuestionSet have no set property below, so they join the model here.
            modelBuilder.Entity<Paper>();
            modelBuilder.Entity<QuestionSet>();
            // The SQLite initializer needs this model builder, so it is installed here; a model
            // change drops the existing data.
            Database.SetInitializer(new SqliteDropCreateDatabaseWhenModelChanges<ExamDbContext>(modelBuilder));

            base.OnModelCreating(modelBuilder);
        }

        public virtual DbSet<Question> Questions
        {
            get
            {
                return this.Set<Question>();
            }
        }

        public virtual DbSet<Subject> Subjects
        {
            get
            {
                return this.Set<Subject>();
            }
        }

        public virtual DbSet<PaperSolution> Solutions
        {
            get
            {
                return this.Set<PaperSolution>();
            }
        }

        public virtual DbSet<SetNoInfo> SetInfos
        {
            get
            {
                return this.Set<SetNoInfo>();
            }
        }

        public virtual DbSet<ExamHistory> ExamHistory
        {
            get
            {
                return this.Set<ExamHistory>();
            }
        }
    }
}
