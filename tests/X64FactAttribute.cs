using System.Runtime.InteropServices;
using Xunit;

namespace Wellazo.Exams.DataAccess.Tests
{
    /// <summary>
    /// A test that opens a SQLite database: System.Data.SQLite.Core ships its native library for x64 only.
    /// </summary>
    public sealed class X64FactAttribute : FactAttribute
    {
        public X64FactAttribute()
        {
            // On other architectures the test is reported as skipped rather than failed.
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
            {
                this.Skip = "System.Data.SQLite.Core has no native library for " + RuntimeInformation.ProcessArchitecture;
            }
        }
    }
}
