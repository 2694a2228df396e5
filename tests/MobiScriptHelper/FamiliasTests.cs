/*
 * Tests the family tables. It loads families with their finish types and finishes, and rewrites
 * families and family finishes in the loaded catalog, by reference or by code. Each test builds
 * its tables from a new Appli over the catalog that Carga just loaded.
 */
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
            // F1 has one finish type, and its two finishes R01 and R02 sit under rank 0. F2 has
            // two types under rank 1, and each is expected to take one of the two rank-1 finishes,
            // in order.
            string fichero = Carga("[Familias]", "0\tF1\tRoble\t1\t0\t0\t0\t0\t0\t0\t1", "0\tF2\tLaca\t0\t0\t0\t0\t0\t0\t0\t2",
                "[FamiliaTiposAcabado]", "0\tF1\tMadera\t1\t0\t0\tM\t2", "1\tF2\tColor\t1\t0\t0\tC\t1", "1\tF2\tBrillo\t2\t0\t0\tB\t1",
                "[ArticleTable]", "0\tF1\t1\tR01\tRoble claro\t3", "0\tF1\t2\tR02\tRoble oscuro\t4", "1\tF2\t1\tL01\tBlanco\t5", "1\tF2\t2\tL02\tMate\t6");
            TablaFamilias familias = new TablaFamilias(new Appli(), fichero, "");
            familias.Carga();

            Assert.Equal(new[] { "Roble", "Laca" }, familias.Select(x => x.Referencia));
            // FrenteDeModelo comes from the third column of F1's row, which is 1.
            Assert.Equal(1, familias[0].FrenteDeModelo);
            FamiliaTipoAcabado madera = familias[0].TiposAcabado.Single();
            Assert.Equal("Madera", madera.Referencia);
            Assert.Equal(new[] { "R01", "R02" }, madera.FamiliaAcabados.Select(x => x.Codigo));
            // Dos tipos de acabado: cada uno en su línea, con sus acabados
            Assert.Equal(new[] { "Color", "Brillo" }, familias[1].TiposAcabado.Select(x => x.Referencia));
            Assert.Equal(new[] { "Blanco", "Mate" }, familias[1].TiposAcabado.Select(x => x.FamiliaAcabados.Single().Referencia));
        }

        [Fact]
        public void Familias_SeReescribenPorReferenciaEnSuLinea()
        {
            string fichero = Carga("[Familias]", "0\tF1\tRoble\t1\t0\t0\t0\t0\t0\t0\t1", "0\tF2\tLaca\t0\t0\t0\t0\t0\t0\t0\t2");
            TablaFamilias familias = new TablaFamilias(new Appli(), fichero, "");
            // The row holding reference Roble gets code F11. The expected line shows 0 where the
            // third column held 1, so the whole row is rewritten, not patched.
            familias.AddWriteByReferencia("F11", "Roble", 1);
            familias.AddWriteByReferencia("F12", "Laca", 2);

            Assert.Equal(new[] { "F11\tRoble\t0\t0\t0\t0\t0\t0\t0\t1", "F12\tLaca\t0\t0\t0\t0\t0\t0\t0\t2" },
                Lineas(CatalogEnum.TableId.Familias));
        }

        [Fact]
        public void AcabadosFamilia_SeReescribenEnSuLineaYEnLasColumnasQueSeLeen()
        {
            // Fourteen tabs after column 5 put the values 1, 2, 3 and 4 in columns 19 to 22. Hilo
            // and TipoAcabado1 to 3 must read these back unchanged after WriteByReferencia.
            string fichero = Carga("[ArticleTable]", "0\tF1\t1\tR01\tRoble claro\t3\t4" + new string('\t', 14) + "1\t2\t3\t4", "1\tF2\t1\tL01\tBlanco\t5");
            Catalog catalog = new Appli().Catalog;
            TablaFamiliaAcabados acabados = new TablaFamiliaAcabados(new Appli(), fichero, "");
            acabados.CargaAcabados(-1, 0, 2);
            Assert.True(acabados[0].WriteByReferencia(-1, 0));
            FamiliaAcabado leido = acabados.NewFamiliaAcabado();
            leido.Read(-1, 0);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { leido.Hilo, leido.TipoAcabado1, leido.TipoAcabado2, leido.TipoAcabado3 });

            // Por código (columna 0): se escribe en la línea donde está
            acabados[1].Codigo = "F2";
            acabados[1].Referencia = "Blanco roto";
            Assert.True(acabados[1].WriteByCodigo(-1, 0));
            // Rank -1 counts lines across both ranks, so the two rows come back in file order and
            // only column 3 of the second row changes.
            Assert.Equal(new[] { "Roble claro", "Blanco roto" },
                Enumerable.Range(0, catalog.TableGetLinesNb(CatalogEnum.TableId.ArticleTable, -1)).Select(x => catalog.TableGetLineInfo(CatalogEnum.TableId.ArticleTable, -1, x, 3)));
        }

        [Fact]
        public void TiposAcabado_CadaUnoCargaLosAcabadosDeSuGrupo()
        {
            string fichero = Carga("[FamiliaTiposAcabado]", "0\tF1\tColor\t1\t0\t0\tC\t1", "0\tF1\tBrillo\t2\t0\t0\tB\t1",
                "[ArticleTable]", "0\tF1\t1\tL01\tBlanco", "1\tF1\t2\tL02\tMate");
            TablaFamiliaTiposAcabado tipos = new TablaFamiliaTiposAcabado(new Appli(), fichero, "");
            tipos.CargaTiposAcabados(-1, 0, 2);

            // Each of the two type rows is expected to end with exactly one finish: Blanco from
            // rank 0 and Mate from rank 1.
            Assert.Equal(new[] { "Blanco", "Mate" }, tipos.Select(x => x.FamiliaAcabados.Single().Referencia));
        }
    }
}
