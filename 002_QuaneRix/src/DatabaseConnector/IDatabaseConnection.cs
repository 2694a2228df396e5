using System.Data;

namespace QuaneRix.DatabaseConnector
{
    /// <summary>
    /// Holds connection settings together with the live IDbConnection that IDatabase
    /// implementations run commands on.
    /// </summary>
    public interface IDatabaseConnection
    {
        int Provider { get; set; }
        /// <summary>
        /// Cadena de conexión para abrir la Base de datos
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// Cadena con el usuario de la bd
        /// </summary>
        string User { get; set; }

        /// <summary>
        /// Cadena con el password de la bd
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// AccessDB casts this to OleDbConnection, so Access implementations must return that type.
        /// </summary>
        IDbConnection Connection { get; }
        string LastError { get; }
        /// <summary>
        /// Abrir la conexión con la Base de datos con los datos de la conexión creada anteriormente
        /// </summary>
        /// <returns>true si la conexión se ha realizado</returns>
        bool Connect();
        /// <summary>
        /// Abrir la conexión con la Base de datos
        /// </summary>
        /// <param name="connectionString">Cadena de conexión a la base de datos</param>
        /// <returns>true si la conexión se ha realizado</returns>
        bool Connect(string connectionString);
        /// <summary>
        /// Cerrar la conexión con la Base de datos
        /// </summary>
        /// <returns>true si la conexión se ha realizado</returns>
        bool Disconnect();

    }
}
