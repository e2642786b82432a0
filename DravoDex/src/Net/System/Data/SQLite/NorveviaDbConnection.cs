/*
 * Specializes the common connection for SQLite. It builds a connection string from a file, a
 * password and a read-only flag, and supplies the SQLite connection, command, adapter and
 * parameter objects. The casts below require Connection to be a SQLiteConnection and commands
 * passed to CreateDataAdapter to be SQLiteCommand objects.
 */
using System.Data.Common;
using System.Data.SQLite;

namespace DravoDex.Net.System.Data.SQLite
{
    /// <summary>
    /// SQLite connection.
    /// </summary>
    public class NorveviaDbConnection : Common.NorveviaDbConnection
    {
        /// <summary>
        /// Connect with a database file.
        /// </summary>
        /// <param name="file">Database file</param>
        /// <param name="password">Password; empty for none</param>
        /// <param name="readOnly">Open read-only</param>
        public void Connect(string file, string password, bool readOnly)
        {
            var builder = new SQLiteConnectionStringBuilder { DataSource = file, ReadOnly = readOnly };
            // A null or empty password leaves Password unset, so the file is opened without one.
            if (!string.IsNullOrEmpty(password)) builder.Password = password;
            Connect(builder.ConnectionString);
        }

        protected override DbConnection _Connect(string connectionString) { return new SQLiteConnection(connectionString); }

        /// <summary>
        /// The command is bound to the current Connection; the cast throws InvalidCastException if
        /// that is some other DbConnection type.
        /// </summary>
        public override DbCommand CreateCommand(string commandText = "") { return new SQLiteCommand(commandText, (SQLiteConnection)Connection); }

        public override DbDataAdapter CreateDataAdapter(DbCommand cmd) { return new SQLiteDataAdapter((SQLiteCommand)cmd); }

        public override DbParameter CreateParameter() { return new SQLiteParameter(); }
    }
}
