using DravoDex.Net.Models;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;

namespace DravoDex.Net.System.Data.Common {
    /// <summary>
    /// DB connection abstract.
    /// </summary>
    public abstract class NorveviaDbConnection : DisposableModel {
        /// <summary>
        /// Connection created by inheritance class.
        /// </summary>
        public DbConnection Connection { get; protected set; }

        /// <summary>
        /// connection string.
        /// </summary>
        public string ConnectionString { get; protected set; }

        /// <summary>
        /// Transaction stack.
        /// </summary>
        private Stack<DbTransaction> _transactionStack = new Stack<DbTransaction>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public NorveviaDbConnection() {
            // A null Connection is the "not connected" state; Connect and Disconnect check it.
            Connection = null;
            ConnectionString = "";
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~NorveviaDbConnection() {
            // A finalizer passes false, so only unmanaged cleanup runs here; a managed connection
            // must not be touched from the finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Release managed resources.
        /// </summary>
        protected override void _DisposeManagedResources() {
            // Open transactions are rolled back before the connection closes, so disposing without
            // a commit never leaves work committed.
            TransRollbackAll();

            Disconnect();

            _transactionStack.Clear();
        }

        /// <summary>
        /// Connect with DB.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        protected abstract DbConnection _Connect(string connectionString);

        /// <summary>
        /// Create command.
        /// </summary>
        /// <param name="commandText">Command text</param>
        /// <returns>Command object</returns>
        public abstract DbCommand CreateCommand(string commandText = "");

        /// <summary>
        /// Create data adapter
        /// </summary>
        /// <param name="cmd">Command object</param>
        /// <returns>Data adapter object</returns>
        public abstract DbDataAdapter CreateDataAdapter(DbCommand cmd);

        /// <summary>
        /// Create a new parameter object.
        /// </summary>
        /// <returns>Parameter object</returns>
        public abstract DbParameter CreateParameter();

        /// <summary>
        /// Release unmanaged resources.
        /// </summary>
        protected override void _DisposeUnmanagedResources() {
            Connection = null;
            // After this the stack is null, so every Trans* call and Disconnect on a disposed
            // object throws a NullReferenceException.
            _transactionStack = null;
        }

        /// <summary>
        /// Connect with DB.
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        public void Connect(string connectionString) {
            if (Connection != null) {
                // Connecting twice throws; call Disconnect first to switch databases.
                throw new InvalidOperationException();
            }

            var conn = _Connect(connectionString);
            // A subclass returning null from _Connect is treated as a failure, and Connection
            // stays null.
            if (conn == null) { throw new ApplicationException(); }

            Connection = conn;
            // If Open throws, Connection is already set but ConnectionString is not, and a later
            // Connect call throws InvalidOperationException until Disconnect runs.
            Connection.Open();

            ConnectionString = connectionString;
        }

        /// <summary>
        /// Disconnect DB.
        /// </summary>
        public void Disconnect() {
            if (Connection == null) {
                return;
            }

            Connection.Close();
            Connection.Dispose();
            Connection = null;

            // Transactions still on the stack are dropped without a rollback or a dispose; closing
            // the connection is left to end them.
            _transactionStack.Clear();
        }

        /// <summary>
        /// Start the transaction.
        /// </summary>
        public void TransBegin() {
            // Each call pushes a new transaction onto the stack. Commit and rollback pop only the
            // newest one, so calls must be paired in last-in, first-out order.
            _transactionStack.Push(Connection.BeginTransaction());
        }

        /// <summary>
        /// Start the transaction.
        /// </summary>
        /// <param name="isolationLevel">Isolation Level.</param>
        public void TransBegin(IsolationLevel isolationLevel) {
            _transactionStack.Push(Connection.BeginTransaction(isolationLevel));
        }

        /// <summary>
        /// Commit the transaction.
        /// </summary>
        public void TransCommit() {
            // With an empty stack, Pop throws InvalidOperationException, so an unpaired commit is
            // an error, not a no-op.
            var transaction = _transactionStack.Pop();
            transaction.Commit();
            transaction.Dispose();
        }

        /// <summary>
        /// Rollback the transaction.
        /// </summary>
        public void TransRollback() {
            // Only the innermost transaction is rolled back; outer ones on the stack stay open.
            var transaction = _transactionStack.Pop();
            transaction.Rollback();
            transaction.Dispose();
        }

        /// <summary>
        /// Commit the all transaction.
        /// </summary>
        public void TransCommitAll() {
            // Commits from the innermost transaction outward until the stack is empty.
            while (_transactionStack.Count > 0) {
                TransCommit();
            }
        }

        /// <summary>
        /// Rollback the all transaction.
        /// </summary>
        public void TransRollbackAll() {
            // Rolls back from the innermost transaction outward; Dispose calls this so nothing is
            // left open.
            while (_transactionStack.Count > 0) {
                TransRollback();
            }
        }

        /// <summary>
        /// Create data adapter
        /// </summary>
        /// <param name="commandText">Command text</param>
        /// <returns>Data adapter object</returns>
        public DbDataAdapter CreateDataAdapter(string commandText) {
            return CreateDataAdapter(CreateCommand(commandText));
        }

        /// <summary>
        /// Create a new parameter object.
        /// </summary>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="value">Parameter value</param>
        /// <returns>Parameter object</returns>
        public DbParameter CreateParameter(string parameterName, object value) {
            var parameter = CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// Create a new parameter object.
        /// </summary>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="dbType">DB type</param>
        /// <param name="value">Parameter value</param>
        /// <returns>Parameter object</returns>
        public DbParameter CreateParameter(string parameterName, DbType dbType, object value) {
            var parameter = CreateParameter(parameterName, value);
            parameter.DbType = dbType;
            return parameter;
        }

        /// <summary>
        /// Execute the SQL and fetch the result.
        /// </summary>
        /// <param name="commandText">SQL</param>
        /// <returns>SQL result</returns>
        public DbDataReader CreateDataReader(string commandText) {
            // The command is not disposed here, because the returned reader depends on it; the
            // caller must close the reader.
            return CreateCommand(commandText).ExecuteReader();
        }

        /// <summary>
        /// Execute the SQL and fetch the result.
        /// </summary>
        /// <param name="cmd">Command object</param>
        /// <returns>SQL result</returns>
        public DbDataReader CreateDataReader(DbCommand cmd) {
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Execute the SQL that has no return value (INSERT, UPDATE, and DELETE).
        /// </summary>
        /// <param name="commandText">SQL</param>
        /// <returns>The number of processed rows</returns>
        public int ExecuteNonQuery(string commandText) {
            using (var cmd = CreateCommand(commandText)) {
                return ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Execute the SQL that has no return value (INSERT, UPDATE, and DELETE).
        /// </summary>
        /// <param name="cmd">Command object</param>
        /// <returns>The number of processed rows</returns>
        public int ExecuteNonQuery(DbCommand cmd) {
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Is it a primary key duplicate error.
        /// </summary>
        /// <param name="ex">Exception information</param>
        /// <returns>Is it a primary key duplicate error.</returns>
        public virtual bool IsUniqueKeyConstraintError(Exception ex) {
            // The base class cannot classify exceptions; each subclass that needs this check has
            // to override it.
            throw new NotSupportedException();
        }
    }
}
