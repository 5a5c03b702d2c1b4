// Stand-in for SqliteDropCreateDatabaseWhenModelChanges<TContext> of the SQLite.CodeFirst package, which no
// registry here serves: a small working replacement, written from its one caller (ExamDbContext).
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SQLite.CodeFirst
{
    /// <summary>
    /// Creates a table for each entity set of the model in a SQLite database, and drops and creates them anew
    /// when the model differs from the one the database was created for.
    /// </summary>
    public class SqliteDropCreateDatabaseWhenModelChanges<TContext> : IDatabaseInitializer<TContext>
        where TContext : DbContext
    {
        private const string ModelTable = "__ModelHash";

        private readonly DbModelBuilder modelBuilder;

        public SqliteDropCreateDatabaseWhenModelChanges(DbModelBuilder modelBuilder)
        {
            this.modelBuilder = modelBuilder;
        }

        public void InitializeDatabase(TContext context)
        {
            var model = this.modelBuilder.Build(context.Database.Connection);
            var creates = model.StoreModel.Container.EntitySets.Select(CreateTable).ToList();
            var hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(string.Join(";", creates))));

            var tables = context.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'").ToList();
            if (tables.Contains(ModelTable) && context.Database.SqlQuery<string>("SELECT Hash FROM " + ModelTable).FirstOrDefault() == hash)
            {
                return;
            }

            foreach (var table in tables)
            {
                context.Database.ExecuteSqlCommand("DROP TABLE " + Quote(table));
            }

            foreach (var create in creates)
            {
                context.Database.ExecuteSqlCommand(create);
            }

            context.Database.ExecuteSqlCommand("CREATE TABLE " + ModelTable + " (Hash TEXT NOT NULL)");
            context.Database.ExecuteSqlCommand("INSERT INTO " + ModelTable + " (Hash) VALUES (@p0)", hash);
        }

        private static string CreateTable(EntitySet set)
        {
            var columns = new List<string>();
            foreach (var property in set.ElementType.Properties)
            {
                columns.Add(Quote(property.Name) + " " + property.TypeName + (property.Nullable ? " NULL" : " NOT NULL"));
            }

            columns.Add("PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyMembers.Select(o => Quote(o.Name))) + ")");
            return "CREATE TABLE " + Quote(set.Table) + " (" + string.Join(", ", columns) + ")";
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
