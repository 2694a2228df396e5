using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class ModelosTests : CatalogoPrueba
    {
        [Fact]
        public void Modelos_CarganSusTiposDeAcabadoSusAcabadosYSusEntidades2D()
        {
            string fichero = Carga("[MODELES]", "0\tM1\t1\tModelo1\t&M1\tLiso\t1\t0", "0\tM2\t1\tModelo2\t&M2\tRanurado\t1\t0",
                "[COMPO_ARTICLESLIE_1]", "0\tM1\tMadera\t1\t0\t1\t1", "1\tM2\tLaca\t2\t0\t0\t1",
                "[ARTICLESLIE_1]", "0\tM1\tRoble\t\t\t3", "1\tM2\tBlanco\t\t\t5",
                "[ELEMENTS]", "0\tModelo1\t600\t560", "1\tModelo2\t800\t560", "1\tTirador\t20\t30");
            TablaModelos modelos = new TablaModelos(new Appli(), fichero, "");
            Assert.Equal(2, modelos.Carga(true));

            Modelo m2 = modelos[1];
            Assert.Equal("Ranurado", m2.Descripcion);
            Assert.Equal(new[] { "Modelo2", "Tirador" }, m2.Entidades2D.Select(x => x.Referencia));
            Assert.Equal(800, m2.Entidades2D[0].Ancho);
            Assert.Equal(2, modelos.TiposAcabadosModelo(1).Single().TipoAcabado);
            Assert.True(modelos.TiposAcabadosModelo(0).Single().Enlazadas);
            ModeloAcabado blanco = m2.AcabadosModelo.Single();
            Assert.Equal("Blanco", blanco.Referencia);
            Assert.Equal(5, blanco.Colorido1);
        }
    }
}
