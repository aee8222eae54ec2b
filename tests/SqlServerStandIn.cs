using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace DataAnalysis.Tests
{
    /// <summary>
    /// Runs stubs/sqlserver.py on the port of this test project's ConnStr, loaded with db/schema.sql
    /// and the rows below, for as long as a test class uses it.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        public const string Rows = @"INSERT INTO FlowRecord VALUES
('2026-03-01 00:30:00', 30, 1.1, 100, 110, 10, 9, 200, 20, 60, 40),
('2026-03-01 02:00:00', 10, 0.4, 300, 320, 20, 3, 220, 22, 58, 38),
('2026-03-01 01:00:00', 20, 0.7, 200, 215, 15, 6, 210, 21, 59, 39),
('2026-03-01 03:00:00', 90, 3.2, 400, 425, 25, 27, 230, 23, 57, 37),
('2026-03-01 05:00:00', 40, 1.4, 500, 530, 30, 12, 240, 24, 56, 36);";

        private readonly Process process;

        public SqlServerStandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "DataAnalysis.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string rows = Path.GetTempFileName();
            File.WriteAllText(rows, Rows);
            string port = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["ConnStr"].ConnectionString).DataSource.Split(',')[1];
            process = Process.Start(new ProcessStartInfo("python3", $"stubs/sqlserver.py --port {port} db/schema.sql \"{rows}\"")
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The stand-in prints one line once it listens.
            if (process.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("stubs/sqlserver.py did not start");
            }
        }

        public void Dispose()
        {
            // A pooled connection to this stand-in would fail the next class's first query.
            SqlConnection.ClearAllPools();
            process.Kill();
            process.WaitForExit();
        }
    }
}
