using System;
using System.IO;
using QuaneRix.Application;
using QuaneRix.Utilities;
using Xunit;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class IniConfigTests : IDisposable
    {
        private readonly string _Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        [Fact]
        public void SetThenGet_RoundTripsThroughFile()
        {
            string fichero = Path.Combine(_Temp, "PluginConfig.ini");
            File.WriteAllLines(fichero, new[] { "[Config]", "Ruta=C:\\a", "[Otra]", "Clave=uno" });

            Assert.True(new IniConfig(fichero).SetConfigValue("Otra", "Clave", "dos"));

            IniConfig config = new IniConfig(fichero);
            Assert.Equal("dos", config.GetConfigValue("Otra", "Clave"));
            Assert.Equal("C:\\a", config.GetConfigValue("Ruta"));
            Assert.True(config.UltimoValorRecuperadoOK);
            Assert.Equal("dos", new IniData(fichero)["[Otra]"]["Clave"]);
            Assert.Equal("dos", new ConfigReader(fichero).ConfigIniData(new[] { "Otra", "Clave" }));
        }

        [Fact]
        public void GetConfigValue_ReadsKeyWrittenWithSpacesAroundEquals()
        {
            string fichero = Path.Combine(_Temp, "Espacios.ini");
            File.WriteAllLines(fichero, new[] { "[Config]", "Clave = uno" });

            Assert.Equal("uno", new IniConfig(fichero).GetConfigValue("Clave"));
        }

        [Fact]
        public void GetConfigValue_KeyMissingInItsSection_IsNotTakenFromALaterSection()
        {
            string fichero = Path.Combine(_Temp, "Secciones.ini");
            File.WriteAllLines(fichero, new[] { "[Config]", "Ruta=a", "[Otra]", "Clave=dos" });

            Assert.Equal(string.Empty, new IniConfig(fichero).GetConfigValue("Clave"));
        }

        [Fact]
        public void MissingFile_GivesEmptyValueAndFailedSet()
        {
            IniConfig config = new IniConfig(Path.Combine(_Temp, "NoExiste.ini"));

            Assert.Equal(string.Empty, config.GetConfigValue("Clave"));
            Assert.False(config.UltimoValorRecuperadoOK);
            Assert.False(config.SetConfigValue("Clave", "x"));
        }
    }
}
