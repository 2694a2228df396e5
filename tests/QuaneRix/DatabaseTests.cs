using System;
using QuaneRix.DatabaseConnector;
using Xunit;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class DatabaseTests
    {
        [Fact]
        public void Database_MadeWithAProvider_KeepsItAndReportsAFailedQuery()
        {
            Database db = new Database(DatabaseConnection.ACCESS_PROVIDER);
            db.Provider = DatabaseConnection.SQLSERVER_PROVIDER;

            Assert.Equal(DatabaseConnection.SQLSERVER_PROVIDER, db.Provider);
            Assert.Throws<NotImplementedException>(() => db.ExecuteQuery("SELECT Codigo FROM Articulos"));
        }
    }
}
