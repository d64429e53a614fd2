// SQL Server's stand-in: SQL Server can't be had here, so this connection hands LINQ to SQL a
// SQLite database through Mono's own provider (Mono.Data.Sqlite). It passes every call through,
// and rewrites T-SQL's "SELECT TOP (n) ..." into SQLite's "SELECT ... LIMIT n".
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace CRMS.Stubs
{
    public class SqlServerStandInConnection : DbConnection
    {
        /// <summary>
        /// Every member is served by a Mono.Data.Sqlite connection, so the string must be one
        /// SQLite accepts, and Database, DataSource and ServerVersion report SQLite's values rather
        /// than a SQL Server's.
        /// </summary>
        private readonly DbConnection sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();

        public SqlServerStandInConnection(string connectionString)
        {
            sqlite.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return sqlite.ConnectionString; }
            set { sqlite.ConnectionString = value; }
        }
        public override string Database { get { return sqlite.Database; } }
        public override string DataSource { get { return sqlite.DataSource; } }
        public override string ServerVersion { get { return sqlite.ServerVersion; } }
        public override ConnectionState State { get { return sqlite.State; } }

        public override void Open() { sqlite.Open(); }
        public override void Close() { sqlite.Close(); }
        public override void ChangeDatabase(string databaseName) { sqlite.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new Transaction(this, sqlite.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new Command(this, sqlite.CreateCommand());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sqlite.Dispose();
            base.Dispose(disposing);
        }

        private static readonly Regex Top = new Regex(@"SELECT TOP \(([^)]+)\) ");

        /// <summary>
        /// Drops each TOP (n) and puts LIMIT n where that SELECT ends: at the parenthesis that
        /// closes around it, or at the end of the text.
        /// </summary>
        private static string LimitInsteadOfTop(string sql)
        {
            for (Match m = Top.Match(sql); m.Success; m = Top.Match(sql))
            {
                int start = m.Index + m.Length, end = start;
                // For a TOP inside parentheses the scan stops at the unmatched ')', so "x IN
                // (SELECT TOP (2) a FROM T)" becomes "x IN (SELECT a FROM T LIMIT 2)".
                for (int depth = 0; end < sql.Length; end++)
                {
                    if (sql[end] == '(')
                        depth++;
                    else if (sql[end] == ')' && depth-- == 0)
                        break;
                }
                sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(start, end - start)
                    + " LIMIT " + m.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }

        // LINQ to SQL checks that a transaction's Connection is the connection it was given.
        private class Transaction : DbTransaction
        {
            private readonly DbConnection connection;
            internal readonly DbTransaction Inner;

            public Transaction(DbConnection connection, DbTransaction inner)
            {
                this.connection = connection;
                Inner = inner;
            }

            protected override DbConnection DbConnection { get { return connection; } }
            public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
            public override void Commit() { Inner.Commit(); }
            public override void Rollback() { Inner.Rollback(); }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    Inner.Dispose();
                base.Dispose(disposing);
            }
        }

        private class Command : DbCommand
        {
            private DbConnection connection;
            private DbTransaction transaction;
            private readonly DbCommand inner;

            public Command(DbConnection connection, DbCommand inner)
            {
                this.connection = connection;
                this.inner = inner;
            }

            public override string CommandText
            {
                get { return inner.CommandText; }
                // SqlCommand keeps CommandText as set; here the getter returns the rewrite, so
                // "SELECT TOP (1) [t0].[x] FROM T" reads back as "SELECT [t0].[x] FROM T LIMIT 1".
                set { inner.CommandText = LimitInsteadOfTop(value); }
            }
            public override int CommandTimeout
            {
                get { return inner.CommandTimeout; }
                set { inner.CommandTimeout = value; }
            }
            public override CommandType CommandType
            {
                get { return inner.CommandType; }
                set { inner.CommandType = value; }
            }
            public override bool DesignTimeVisible
            {
                get { return inner.DesignTimeVisible; }
                set { inner.DesignTimeVisible = value; }
            }
            public override UpdateRowSource UpdatedRowSource
            {
                get { return inner.UpdatedRowSource; }
                set { inner.UpdatedRowSource = value; }
            }
            protected override DbConnection DbConnection
            {
                get { return connection; }
                set { connection = value; }
            }
            protected override DbTransaction DbTransaction
            {
                get { return transaction; }
                set
                {
                    transaction = value;
                    inner.Transaction = value == null ? null : ((Transaction)value).Inner;
                }
            }
            protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

            public override void Cancel() { inner.Cancel(); }
            public override void Prepare() { inner.Prepare(); }
            protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
            public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
            public override object ExecuteScalar() { return inner.ExecuteScalar(); }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    inner.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
