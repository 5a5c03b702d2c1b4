using System.Data.Common;
using System.Data.Entity;

namespace Wellazo.Data.Entity
{
    /// <summary>
    /// Base of the contexts: a DbContext over a connection string or an open connection.
    /// </summary>
    public class DbContextExtension : DbContext
    {
        public DbContextExtension(string connectString)
            : base(connectString)
        {
        }

        /// <summary>
        /// With contextOwnsConnection true, disposing the context also disposes the connection.
        /// </summary>
        public DbContextExtension(DbConnection connection, bool contextOwnsConnection)
            : base(connection, contextOwnsConnection)
        {
        }
    }
}
