/*
 * Holds the provider numbers and a static factory that maps a number to a concrete connection.
 * Every instance member required by IDatabaseConnection throws NotImplementedException, so an
 * instance of this class cannot serve as a working connection. Only CreateConnection does real
 * work, and Database relies on it to pick the Access implementation.
 */
using System;
using QuaneRix.DatabaseConnector.Access;

namespace QuaneRix.DatabaseConnector
{
    public class DatabaseConnection : IDatabaseConnection
    {
        /// <summary>
        /// Database compares these values with IDatabaseConnection.Provider to choose the
        /// implementation that runs a query.
        /// </summary>
        public const int ACCESS_PROVIDER = 0;
        public const int SQLSERVER_PROVIDER = 1;
        public const int FIREBIRD_PROVIDER = 2;
        public const int MYSQL_PROVIDER = 3;

        private int _Provider;

        public static IDatabaseConnection CreateConnection(int provider, string connectionString)
        {
            IDatabaseConnection _Result = null;
            // 0 returns a new AccessDBConnection built from the given string; 1, 2 and 3 throw
            // NotImplementedException. Any other number falls through and returns null without
            // error.
            switch (provider)
            {
                case ACCESS_PROVIDER:
                    if (_Result == null)
                    {
                        _Result = new AccessDBConnection(connectionString);
                    }
                    break;
                case SQLSERVER_PROVIDER:
                case FIREBIRD_PROVIDER:
                case MYSQL_PROVIDER:
                    throw new NotImplementedException("No se ha implementado el soporte para este proveedor de datos.");
            }
            return _Result;
        }

        #region IDatabaseConnection Members

        public System.Data.IDbConnection Connection
        {
            get { throw new NotImplementedException(); }
        }

        public string ConnectionString
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string LastError
        {
            get { throw new NotImplementedException(); }
        }

        public string Password
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string User
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public int Provider
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool Connect()
        {
            throw new NotImplementedException();
        }

        public bool Connect(string connectionString)
        {
            throw new NotImplementedException();
        }

        public bool Disconnect()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
