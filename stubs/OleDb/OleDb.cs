// Stand-in for the Access engine's OLE DB provider (System.Data.OleDb), which does not exist off
// Windows: Mono's OleDb classes throw "OleDb is not implemented". It has only the members that
// sql.cs calls and hands each call on to SQLite through Mono.Data.Sqlite; the connection string's
// Data Source names the database file. It is compiled into remoteClassLibrarySecond only when the
// build is not on Windows; a Windows build uses the real provider.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            sqlite = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        /// <summary>
        /// SQLite runs every command on a connection inside the transaction that is open on it, so
        /// the commands need no link to this object.
        /// </summary>
        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }
    }

    public sealed class OleDbTransaction
    {
        private readonly SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite)
        {
            this.sqlite = sqlite;
        }

        public void Commit()
        {
            sqlite.Commit();
        }

        public void Rollback()
        {
            sqlite.Rollback();
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
                return command.ExecuteScalar();
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(CommandText, Connection.sqlite);
            foreach (KeyValuePair<string, object> parameter in Parameters.values)
                command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            return command;
        }
    }

    /// <summary>
    /// SQLite binds the values by their names, which the statements use in the order of the values.
    /// </summary>
    public sealed class OleDbParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        public void Clear()
        {
            values.Clear();
        }

        public void AddWithValue(string parameterName, object value)
        {
            values.Add(new KeyValuePair<string, object>(parameterName, value));
        }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteCommand command = SelectCommand.ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
                return adapter.Fill(dataSet, srcTable);
        }
    }
}
