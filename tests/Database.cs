using System;
using System.Data.Common;
using System.IO;
using CRMS.Properties;
using CRMS.Stubs;
using Xunit;

// The connection string is one static setting, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRMS.Tests
{
    static class Database
    {
        const string Rows = @"
INSERT INTO Department VALUES ('1', 'Mathematics'), ('10', 'Physics');
INSERT INTO Student VALUES ('s1', 'Amy', '1'), ('s2', 'Bob', '10'), ('s3', 'Amanda', '1');
INSERT INTO Teacher VALUES ('t1', 'Ann', '1'), ('t2', 'Tom', '10'), ('t3', 'Alan', '1');
INSERT INTO Course VALUES ('c1', 'Algebra', '1'), ('c2', 'Optics', '10'), ('c3', 'Linear Algebra', '1');
INSERT INTO TeacherCourse VALUES ('t1', 'c1', 101, '1', '1'), ('t3', 'c3', 102, '1', '2'), ('t2', 'c2', 201, '2', '3');
INSERT INTO TeachingBuilding VALUES ('B1', 'North'), ('B2', 'South');
INSERT INTO Classroom VALUES (101, 'B1', '1'), (102, 'B1', '2'), (201, 'B2', '1');
INSERT INTO ToUseClassroom VALUES
    ('B1', 101, 's1', '2026-09-07 08:00:00', '1', '1', '1', 'Algebra'),
    ('B2', 201, 's2', '2026-09-08 08:00:00', '2', '3', '0', 'Self-study');";

        /// <summary>
        /// Makes a new SQLite file from src/CRMSDB.sql with the rows above, and points the setting
        /// at it, so every repository created after this call uses it.
        /// </summary>
        public static void New()
        {
            string connectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), "crms-" + Guid.NewGuid().ToString("N") + ".sqlite");
            using (DbConnection connection = new SqlServerStandInConnection(connectionString))
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CRMSDB.sql")) + Rows;
                command.ExecuteNonQuery();
            }
            Settings.Default["CRMSDBConnectionString"] = connectionString;
        }
    }
}
