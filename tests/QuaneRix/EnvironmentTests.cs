using System;
using System.IO;
using Xunit;
using Entorno = QuaneRix.Application.Environment;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class EnvironmentTests : IDisposable
    {
        private readonly string _Temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _SpaceIni = Path.Combine(Entorno.Location, "QRX_Space.ini");

        public void Dispose()
        {
            File.Delete(_SpaceIni);
            Directory.Delete(_Temp, true);
        }

        [Theory]
        [InlineData(true, "red")]
        [InlineData(false, "local")]
        public void CatalogsDir_UsesWritableRemoteDirElseLocal(bool existeRed, string esperado)
        {
            string local = Path.Combine(_Temp, "local");
            string red = Path.Combine(_Temp, "red");
            Directory.CreateDirectory(local);
            if (existeRed) Directory.CreateDirectory(red);
            File.WriteAllLines(_SpaceIni, new[] { "[VelleRel]", "CatalogsDir=" + local, "[Remote]", "CatalogsDir=" + red });

            Entorno entorno = new Entorno("QRX_Space.ini");

            Assert.Equal(Path.Combine(_Temp, esperado) + Path.DirectorySeparatorChar, entorno.CatalogsDir);
        }
    }
}
