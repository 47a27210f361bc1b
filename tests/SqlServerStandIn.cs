using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ProjectWPF.Tests
{
    /// <summary>
    /// Starts stubs/sqlserver.py once for the tests that reach the database, and ends it after them.
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        private readonly Process process;

        public SqlServerStandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "sqlserver.py")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            process = Process.Start(new ProcessStartInfo("python3", "stubs/sqlserver.py 14330 src/Database.sql")
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The stand-in prints one line once it listens.
            if (process.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("stubs/sqlserver.py did not start");
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The data services share one static connection each, so these tests never run in parallel.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<SqlServerStandIn> { }
}
