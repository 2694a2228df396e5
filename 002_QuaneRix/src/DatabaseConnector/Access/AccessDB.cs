/*
 * Executes SQL text against an Access database over the OleDbConnection of the AccessDBConnection
 * it wraps. The cast in the constructor means any other IDatabaseConnection throws
 * InvalidCastException.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace QuaneRix.DatabaseConnector.Access
{
    public class AccessDB : IDatabase
    {
        private AccessDBConnection _Connection;

        public IDatabaseConnection DBConnection
        {
            get
            {
                return _Connection;
            }
        }

        public AccessDB(IDatabaseConnection con)
        {
            _Connection = (AccessDBConnection)con;
        }

        #region IDatabase Members
        public bool Connect()
        {
            return DBConnection.Connect();
        }

        public bool Disconnect()
        {
            throw new NotImplementedException();
        }
        #endregion

        public int ExecuteNonQuery(string nonQuery)
        {
            // Unlike ExecuteQuery, this method opens no connection, so the caller must have
            // connected first.
            OleDbConnection _OleConnection = (OleDbConnection)DBConnection.Connection;
            OleDbCommand _OleCommand = new OleDbCommand(nonQuery, _OleConnection);
            int _Return = _OleCommand.ExecuteNonQuery();
            _OleCommand.Dispose();
            return _Return;
        }

        public IDataReader ExecuteQuery(string query)
        {
            OleDbConnection _OleConnection = (OleDbConnection)DBConnection.Connection;
            if(_OleConnection.State != ConnectionState.Open)
                Connect();
            OleDbCommand _OleCommand = new OleDbCommand(query, _OleConnection);
            // The reader is returned open over the shared connection, and the caller is
            // responsible for closing it.
            OleDbDataReader _OleReader = _OleCommand.ExecuteReader();
            _OleCommand.Dispose();
            return _OleReader;
        }
    }
}
