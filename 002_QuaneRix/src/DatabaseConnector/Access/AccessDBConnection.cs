using System;
using System.Data;
using System.Linq;

namespace QuaneRix.DatabaseConnector.Access
{
    /// <summary>
    /// Access database connection over OLE DB. One OleDbConnection is created on first use and
    /// reused. Connect retries with the ACE 12.0 provider and then Jet 4.0 when the configured
    /// string fails.
    /// </summary>
    internal class AccessDBConnection : IDatabaseConnection
    {
        private string _ConnectionString, _Usser, _Password;
        private IDbConnection _Connection;
        private string _LastError;
        private int _Provider;
        private string _DataSource;

        public AccessDBConnection()
        {

        }

        public AccessDBConnection(string connectionString)
        {
            // The raw path is kept in _DataSource because Connect retries against it when the
            // composed connection string does not open.
            _DataSource = connectionString;
            ConnectionString = connectionString;

        }

        #region IDatabaseConnection Members

        public IDbConnection Connection
        {
            get
            {
                // The OleDbConnection is created once. Later writes to ConnectionString only
                // change the field, not this object; only the Connect12_0 and Connect4_0 overloads
                // rewrite its connection string.
                if (_Connection == null)
                {
                    _Connection = new System.Data.OleDb.OleDbConnection();
                    if (string.IsNullOrEmpty(_ConnectionString))
                    {
                        // Going through the setter with "" still yields a full Jet 4.0 string with
                        // an empty data source, so the string assigned below is never empty.
                        ConnectionString = "";
                    }
                    _Connection.ConnectionString = _ConnectionString;
                }
                return _Connection;
            }
        }

        public string ConnectionString
        {
            get
            {
               
                return _ConnectionString;
            }
            set
            {
                // The value is a data source path, not a full connection string. It is wrapped
                // with the Jet 4.0 provider and the password held at that moment. Example: with no
                // password, "c:\data.mdb" gives "Provider=Microsoft.Jet.OLEDB.4.0;Data
                // source=c:\data.mdb;Jet OLEDB:Database Password=".
                _ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                    "Data source=" + value + ";"+
                                    "Jet OLEDB:Database Password=" + _Password;
            }
        }

        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                // With no connection string yet, only the field is stored; it is embedded when
                // ConnectionString is next set.
                if (_ConnectionString == null)
                    return;
                
                if(_ConnectionString.Contains("Jet OLEDB:Database Password="))
                    _ConnectionString = _ConnectionString.Replace("Jet OLEDB:Database Password=", "Jet OLEDB:Database Password=" + _Password);
                else
                {
                    if (_ConnectionString.Contains(";Persist Security Info=False;"))
                        _ConnectionString = _ConnectionString.Replace(";Persist Security Info=False;", ";Jet OLEDB:Database Password=" + _Password);
                    else
                    {
                        _ConnectionString += "Jet OLEDB:Database Password=" + _Password;
                    }
                }
            }
        }

        public string User
        {
            get
            {
                return _Usser;
            }
            set
            {
                _Usser = value;
            }
        }

        protected System.Data.OleDb.OleDbConnection InternalConnection
        {
            get
            {
                // Connection only ever creates an OleDbConnection, so this cast holds.
                System.Data.OleDb.OleDbConnection _OleConnection = (System.Data.OleDb.OleDbConnection)Connection;
                return _OleConnection;
            }
        }
        public string LastError
        {
            get { return _LastError; }
        }

        public int Provider
        {
            get
            {
                return _Provider;
            }
            set
            {
                _Provider = value;
            }
        }

        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión configurada anteriormente
        /// </summary>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect()
        {
            bool _Return = false;
            // Connect requires ConnectionString to be set first; an empty one throws rather than
            // returning false.
            if (string.IsNullOrEmpty(_ConnectionString))
            {
                throw new Exception("Cadena de conexión no establecida. Por favor, establezca la cadena de conexión.");
            }
            try
            {
                // An already open connection counts as success and is not reopened.
                if (InternalConnection.State != ConnectionState.Open)
                    InternalConnection.Open();

                _Return= true;
            }
            catch (Exception ex)
            {
                try
                {
                    // The retry goes through the stored path, ACE 12.0 first and then Jet 4.0. The
                    // password overloads are used only when a password is set.
                    if (string.IsNullOrEmpty(_Password))
                        _Return = Connect(_DataSource);
                    else
                        _Return = Connect(_DataSource, _Password);
                }
                catch
                {
                    _Return= false;
                    // If the retry also fails, LastError keeps the message of the first failure,
                    // not the retry's.
                    _Connection.Close();
                    _LastError = ex.Message;
                }
            }
            return _Return;
        }

        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect(string connectionString)
        {
            bool _Return = false;
            try
            {
                // ACE 12.0 is tried first and Jet 4.0 only if it throws. If Jet also throws, that
                // exception reaches the caller. The parameter is a data source path.
                _Return = Connect12_0(connectionString);
            }
            catch (Exception)
            {
                try
                {
                    _Return = Connect4_0(connectionString);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return _Return;
        }


        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="passwordBd">Password de la base de datos</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect(string connectionString, string passwordBd)
        {
            bool _Return = false;
            try
            {
                // Same fallback order as the single-argument overload. Both inner calls store
                // passwordBd in _Password, so it stays in effect for later calls.
                _Return = Connect12_0(connectionString, passwordBd);
            }
            catch
            {
                try
                {
                    _Return = Connect4_0(connectionString, passwordBd);
                }
                catch
                {
                    throw;
                }
            }
            return _Return;
        }

        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro (ESTA FUNCIÓN SOLO LA USA LA DE ARRIBA)
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect12_0(string connectionString)
        {
            bool operation = false;
            // The path is wrapped into a full ACE 12.0 string with the current _Password. This
            // overwrites the string of the shared connection object.
            InternalConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data source= " +
                                                  connectionString + ";Jet OLEDB:Database Password=" + _Password;
            // Returns true without reopening when already open; otherwise it reports the state
            // after Open.
            if (InternalConnection.State != ConnectionState.Open)
            {
                InternalConnection.Open();
                operation = (InternalConnection.State == ConnectionState.Open);
            }
            else
                operation = true;

            return operation;
        }


        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro (ESTA FUNCIÓN SOLO LA USA LA DE ARRIBA)
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="passwordBd">Password de la base de datos</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect12_0(string connectionString, string passwordBd)
        {
            bool operation = false;
            // Storing the password here makes it persist: later ConnectionString sets and retries
            // embed it.
            _Password = passwordBd;
            InternalConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data source= " +
                                                  connectionString + ";Jet OLEDB:Database Password=" + _Password;
            if (InternalConnection.State != ConnectionState.Open)
            {
                InternalConnection.Open();
                operation = (InternalConnection.State == ConnectionState.Open);
            }
            else
                operation = true;

            return operation;
        }

        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro (ESTA FUNCIÓN SOLO LA USA LA DE ARRIBA)
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect4_0(string connectionString)
        {
            bool operation = false;

            // Same as Connect12_0 but with the Jet 4.0 provider; this is the last provider tried.
            InternalConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " +
                                                  connectionString + ";Jet OLEDB:Database Password=" + _Password;
            if (InternalConnection.State != ConnectionState.Open)
            {
                InternalConnection.Open();
                operation = (InternalConnection.State == ConnectionState.Open);
            }
            else
                operation = true;

            return operation;

        }

        /// <summary>
        /// Abrir la conexión con la base de datos con la cadena de conexión pasada como parámetro (ESTA FUNCIÓN SOLO LA USA LA DE ARRIBA)
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="passwordBd">Password de la base de datos</param>
        /// <returns>true si la conexión se ha realizado</returns>
        public bool Connect4_0(string connectionString, string passwordBd)
        {
            bool operation = false;
            _Password = passwordBd;
            InternalConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " +
                                                  connectionString + ";Jet OLEDB:Database Password=" + _Password;
            if (InternalConnection.State != ConnectionState.Open)
            {
                InternalConnection.Open();
                operation = (InternalConnection.State == ConnectionState.Open);
            }
            else
                operation = true;

            return operation;

        }

        /// <summary>
        /// Desconectarse de la base de datos
        /// </summary>
        /// <returns>true si resulta exitosa</returns>
        public bool Disconnect()
        {
            bool res = true;
            try
            {
                // Failures are reported through the return value and LastError, not thrown. If the
                // connection was never created, _Connection is null and the caught exception makes
                // this return false.
                _Connection.Close();
            }
            catch (Exception ex)
            {
                res = false;
                _LastError = "Error en la desconexión de la base de datos: " + ex.Message;
            }
            return res;
        }

        #endregion
    }
}
