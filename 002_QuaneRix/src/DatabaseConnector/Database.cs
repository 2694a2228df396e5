/*
 * Dispatches queries and commands to a provider-specific implementation chosen by the connection's
 * Provider number. Constructors either build a connection through
 * DatabaseConnection.CreateConnection or take one ready-made. The AccessDB helper is created on
 * first use around that same connection. Only the Access provider is handled; the others throw
 * NotImplementedException.
 */
using System;
using System.Data;
using QuaneRix.DatabaseConnector.Access;

namespace QuaneRix.DatabaseConnector
{
    public class Database : IDatabase
    {
        private IDatabaseConnection _DatabaseConnection;
        private AccessDB _AccesDB;
        /// <summary>
        /// Returns 0, the Access provider, while no connection exists, and a value set before a
        /// connection exists is ignored.
        /// </summary>
        public int Provider
        {
            get
            {
                if (_DatabaseConnection == null)
                    return 0;
                else
                    return _DatabaseConnection.Provider;
            }
            set
            {
                if (_DatabaseConnection != null)
                    _DatabaseConnection.Provider = value;
            }
        }

        /// <summary>
        /// Built lazily on the first query, so it wraps whichever connection the constructor chose.
        /// That connection must be an AccessDBConnection.
        /// </summary>
        protected AccessDB AccessDB
        {
            get
            {
                if (_AccesDB == null)
                {
                    _AccesDB = new AccessDB(DBConnection);
                }
                return _AccesDB;
            }
        }
        /// <summary>
        /// _DatabaseConnection is still null here, so Provider reads 0 and CreateConnection builds
        /// an Access connection; Database("data.mdb") is therefore always Access.
        /// </summary>
        public Database(string connectionString)
        {
            if (_DatabaseConnection != null)
                _DatabaseConnection = null;
            _DatabaseConnection = DatabaseConnection.CreateConnection(Provider, connectionString);
        }

        public Database(int provider, string connectionString)
        {
            if (_DatabaseConnection != null)
                _DatabaseConnection = null;
            _DatabaseConnection = DatabaseConnection.CreateConnection(provider, connectionString);
        }

        public Database(DatabaseConnection connection)
        {
            _DatabaseConnection = connection;
        }

        public Database(IDatabaseConnection connection)
        {
            _DatabaseConnection = connection;
        }

        public Database(int provider)
        {
            _DatabaseConnection = DatabaseConnection.CreateConnection(provider, null);
            Provider = provider;
        }

        public IDatabaseConnection DBConnection
        {
            get
            {
                return _DatabaseConnection;
            }
        }
        public IDataReader ExecuteQuery(string query)
        {
            IDataReader _Result = null;
            try
            {
                switch (DBConnection.Provider)
                {
                    case DatabaseConnection.ACCESS_PROVIDER:
                        _Result = AccessDB.ExecuteQuery(query);
                        break;
                    case DatabaseConnection.SQLSERVER_PROVIDER:
                    case DatabaseConnection.FIREBIRD_PROVIDER:
                    case DatabaseConnection.MYSQL_PROVIDER:
                    // The explicit non-Access cases and any unknown number all throw
                    // NotImplementedException, which the catch rethrows unchanged.
                    default:
                        throw new NotImplementedException();
                }
            }
            catch(Exception)
            {
                throw;
            }
            return _Result;
        }

        public int ExecuteNonQuery(string nonQuery)
        {
            int Result = 0;
            try
            {
                // There is no default branch here, so a provider number outside 0 to 3 skips
                // execution and returns 0.
                switch (DBConnection.Provider)
                {
                    case DatabaseConnection.ACCESS_PROVIDER:
                        Result = AccessDB.ExecuteNonQuery(nonQuery);
                        break;
                    case DatabaseConnection.SQLSERVER_PROVIDER:
                    case DatabaseConnection.FIREBIRD_PROVIDER:
                    case DatabaseConnection.MYSQL_PROVIDER:
                        throw new NotImplementedException();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        public bool Connect()
        {
            return DBConnection.Connect();
        }

        public bool Disconnect()
        {
            return DBConnection.Disconnect();
        }

        public bool Connected()
        {
            // Any state other than Closed, such as Connecting or Executing, counts as connected.
            return DBConnection.Connection.State != ConnectionState.Closed;
        }
    }
}
