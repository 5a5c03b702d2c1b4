using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Wellazo.Exams.DataAccess.Contexts
{
    /// <summary>
    /// Registers the SQLite provider for the contexts of this assembly; Entity Framework finds it beside ExamDbContext.
    /// </summary>
    public class ExamDbConfiguration : DbConfiguration
    {
        public ExamDbConfiguration()
        {
            this.SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            this.SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // The provider services are registered under the same invariant name as the factory
            // above, so Entity Framework pairs them.
            this.SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // Used when a context is given a bare name rather than a full connection string.
            this.SetDefaultConnectionFactory(new SqlCeConnectionFactory("System.Data.SQLite"));
        }
    }
}
