/*
 * Checks that Config settings are read from and written to PluginConfig.ini in the plugin folder,
 * restoring the file's text afterwards because the setters change it.
 */
using System.IO;
using AsistElemBajoEscalera.Utils;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    [Collection("Catalogo")]
    public class ConfigTests
    {
        [Fact]
        public void Ajustes_SeLeenYSeGuardanEnPluginConfigIniJuntoALaDll()
        {
            string ini = Path.Combine(Config.PathPlugin, "PluginConfig.ini");
            string original = File.ReadAllText(ini);
            try
            {
                Assert.Contains("AELE", Config.TypeConfigCatalog);

                Config.TypeConfigElemAsistenteStr = ",>INTERIORES,>EQUIPAMIENTOS";
                Config.CatalogPass = "clave1";
                Config.AddCatalogPassword("clave2");
                // The second identical password is not stored again.
                Config.AddCatalogPassword("clave2");

                // The leading comma of the string yields no empty entry.
                Assert.Equal(new[] { ">INTERIORES", ">EQUIPAMIENTOS" }, Config.TypeConfigElemAsistente);
                Assert.Equal("clave1", Config.CatalogPass);
                Assert.Equal(new[] { "clave2" }, Config.CatalogPasswords);
                string texto = File.ReadAllText(ini);
                Assert.Contains("TypeConfigElemAsistente=,>INTERIORES,>EQUIPAMIENTOS", texto);
                // Neither password appears as plain text in the file.
                Assert.DoesNotContain("clave1", texto);
                Assert.DoesNotContain("clave2", texto);
            }
            finally
            {
                // Restored in finally so a failed assert still leaves the ini as it was found.
                File.WriteAllText(ini, original);
            }
        }
    }
}
