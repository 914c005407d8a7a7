/*
 * Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe). LINQ to SQL takes its
 * connection from this factory when the data source ends in .sdf; every command is handed on to
 * SQLite through Mono.Data.Sqlite after TSql.Map has rewritten the few T-SQL forms SQLite lacks.
 */
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        /// <summary>
        /// Parameters here are Mono.Data.Sqlite's SqliteParameter, where the real factory gives a
        /// SqlCeParameter.
        /// </summary>
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string connectionString;

        static SqlCeConnection() { TSql.Register(); }

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>
        /// The data source names the database file; |DataDirectory| stands for the program's folder,
        /// as in SQL Server Compact.
        /// </summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            // Only Data Source reaches SQLite. Any other keyword, such as Password, stays in the
            // stored string but is never applied, where the real provider honours it.
            set
            {
                connectionString = value;
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = value };
                string file = Convert.ToString(builder["Data Source"]);
                string folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                file = file.StartsWith("|DataDirectory|") ? Path.Combine(folder, file.Substring(15).TrimStart('\\', '/')) : file;
                Inner.ConnectionString = "Data Source=" + file;
            }
        }

        public override string Database { get { return ""; } }
        public override string DataSource { get { return Inner.DataSource; } }
        /// <summary>
        /// This is a fixed version string, where the real connection reports the version of the
        /// engine it opened.
        /// </summary>
        public override string ServerVersion { get { return "3.5"; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbProviderFactory DbProviderFactory { get { return SqlCeProviderFactory.Instance; } }
        protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlCeTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// This does nothing, where the real command compiles itself on the data source.
        /// </summary>
        public override void Prepare() { }

        private SqliteCommand Mapped()
        {
            inner.CommandText = TSql.Map(CommandText);
            return inner;
        }

        public override int ExecuteNonQuery() { return Mapped().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Mapped().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new SqlCeDataReader(Mapped().ExecuteReader(behavior)); }
    }

    /// <summary>
    /// Reads SQLite's values back as the types LINQ to SQL asks for: SQLite keeps whole numbers as
    /// Int64, fractions as Double and dates as text.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner) { this.inner = inner; }

        /// <summary>
        /// Convert.ChangeType also turns a value stored as another type, such as an Int64 into a
        /// bool or text into a DateTime. The real reader's typed getters throw InvalidCastException
        /// for a column of another type.
        /// </summary>
        private T To<T>(int ordinal) { return (T)Convert.ChangeType(inner.GetValue(ordinal), typeof(T), CultureInfo.InvariantCulture); }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override void Close() { inner.Close(); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool GetBoolean(int ordinal) { return To<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return To<byte>(ordinal); }
        public override char GetChar(int ordinal) { return To<char>(ordinal); }
        public override short GetInt16(int ordinal) { return To<short>(ordinal); }
        public override int GetInt32(int ordinal) { return To<int>(ordinal); }
        public override long GetInt64(int ordinal) { return To<long>(ordinal); }
        public override float GetFloat(int ordinal) { return To<float>(ordinal); }
        public override double GetDouble(int ordinal) { return To<double>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return To<decimal>(ordinal); }
        public override string GetString(int ordinal) { return To<string>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return To<DateTime>(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
    }
}
