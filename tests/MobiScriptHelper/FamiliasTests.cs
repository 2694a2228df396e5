using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class FamiliasTests : CatalogoPrueba
    {
        [Fact]
        public void Familias_CarganSusTiposDeAcabadoYSusAcabados()
        {
            string fichero = Carga("[Familias]", "0\tF1\tRoble\t1\t0\t0\t0\t0\t0\t0\t1", "0\tF2\tLaca\t0\t0\t0\t0\t0\t0\t0\t2",
                "[FamiliaTiposAcabado]", "0\tF1\tMadera\t1\t0\t0\tM\t2", "1\tF2\tColor\t1\t0\t0\tC\t1", "1\tF2\tBrillo\t2\t0\t0\tB\t1",
                "[ArticleTable]", "0\tF1\t1\tR01\tRoble claro\t3", "0\tF1\t2\tR02\tRoble oscuro\t4", "1\tF2\t1\tL01\tBlanco\t5", "1\tF2\t2\tL02\tMate\t6");
            TablaFamilias familias = new TablaFamilias(new Appli(), fichero, "");
            familias.Carga();

            Assert.Equal(new[] { "Roble", "Laca" }, familias.Select(x => x.Referencia));
            Assert.Equal(1, familias[0].FrenteDeModelo);
            FamiliaTipoAcabado madera = familias[0].TiposAcabado.Single();
            Assert.Equal("Madera", madera.Referencia);
            Assert.Equal(new[] { "R01", "R02" }, madera.FamiliaAcabados.Select(x => x.Codigo));
            // Dos tipos de acabado: cada uno en su línea, con sus acabados
            Assert.Equal(new[] { "Color", "Brillo" }, familias[1].TiposAcabado.Select(x => x.Referencia));
            Assert.Equal(new[] { "Blanco", "Mate" }, familias[1].TiposAcabado.Select(x => x.FamiliaAcabados.Single().Referencia));
        }
    }
}
