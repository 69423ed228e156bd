// Stand-in for the Jet OLE DB provider (System.Data.OleDb with microsoft.jet.oledb.4.0),
// which can't be had off Windows: Mono's OleDbConnection throws NotImplementedException.
// Compiled into the DataAccess library when not building on Windows; its types take the place
// of System.Data's own (warning CS0436). Every statement is handed on to SQLite through
// Mono.Data.Sqlite; the connection string's data source is the database file, and a missing
// file fails to open, as Jet's would.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            Inner = new SqliteConnection("Data Source=" + builder["data source"] + ";FailIfMissing=True");
        }

        public void Open()
        {
            Inner.Open();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Inner.BeginTransaction());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    public class OleDbCommand
    {
        internal readonly SqliteCommand Inner = new SqliteCommand();
        private OleDbConnection _connection;
        private OleDbTransaction _transaction;

        public OleDbConnection Connection
        {
            get { return _connection; }
            set { _connection = value; Inner.Connection = value.Inner; }
        }

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        public OleDbTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; Inner.Transaction = value.Inner; }
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter _inner = new SqliteDataAdapter();
        private OleDbCommand _selectCommand;

        public OleDbCommand SelectCommand
        {
            get { return _selectCommand; }
            set { _selectCommand = value; _inner.SelectCommand = value.Inner; }
        }

        public int Fill(DataTable dataTable)
        {
            return _inner.Fill(dataTable);
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }
}
