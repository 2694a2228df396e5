using System.Data;

namespace QuaneRix.DatabaseConnector
{
    /// <summary>
    /// Contract for executing SQL over the connection exposed by DBConnection.
    /// </summary>
    public interface IDatabase
    {
        IDatabaseConnection DBConnection { get; }
        IDataReader ExecuteQuery(string query);
        /// <summary>
        /// Returns the provider's count of affected rows.
        /// </summary>
        int ExecuteNonQuery(string nonQuery);
        /// <summary>
        /// Abrir la conexión con la Base de datos con los datos de la conexión creada anteriormente
        /// </summary>
        /// <returns>true si la conexión se ha realizado</returns>
        bool Connect();
        /// <summary>
        /// Cerrar la conexión con la Base de datos
        /// </summary>
        /// <returns>true si la conexión se ha realizado</returns>
        bool Disconnect();
    }
}
