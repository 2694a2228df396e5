/*
 * Tests the model tables: loading models with their finish types, finishes and 2D entities, then
 * rewriting or appending models and model finishes. Each change is checked by a fresh load that
 * must read it.
 */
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
            // Carga(true) is expected to report both MODELES rows and to fill the related tables,
            // where every rank-1 row belongs to M2.
            Assert.Equal(2, modelos.Carga(true));

            Modelo m2 = modelos[1];
            Assert.Equal("Ranurado", m2.Descripcion);
            Assert.Equal(new[] { "Modelo2", "Tirador" }, m2.Entidades2D.Select(x => x.Referencia));
            // Ancho 800 is the first column after the reference in Modelo2's ELEMENTS row.
            Assert.Equal(800, m2.Entidades2D[0].Ancho);
            Assert.Equal(2, modelos.TiposAcabadosModelo(1).Single().TipoAcabado);
            Assert.True(modelos.TiposAcabadosModelo(0).Single().Enlazadas);
            ModeloAcabado blanco = m2.AcabadosModelo.Single();
            Assert.Equal("Blanco", blanco.Referencia);
            // Colorido1 comes from the fifth column, after two empty ones: M2, Blanco, empty,
            // empty, 5.
            Assert.Equal(5, blanco.Colorido1);
        }

        [Fact]
        public void Modelos_SeReescribenPorReferenciaYSeAnadenEnLaLineaDada()
        {
            string fichero = Carga("[MODELES]", "0\tM1\t1\tModelo1\t&M1\tLiso\t1\t0", "0\tM2\t1\tModelo2\t&M2\tRanurado\t1\t0",
                "[COMPO_ARTICLESLIE_1]", "0\tM1\tMadera\t1\t0\t1\t1", "1\tM2\tLaca\t2\t0\t0\t1",
                "[ARTICLESLIE_1]", "0\tM1\tRoble\t\t\t3", "1\tM2\tBlanco\t\t\t5");
            TablaModelos modelos = new TablaModelos(new Appli(), fichero, "");
            modelos.Carga(true);
            // Roble is the rank-0 ARTICLESLIE_1 row, so the first model's finishes come from rank
            // 0.
            Assert.Equal("Roble", modelos[0].AcabadosModelo.Single().Referencia);

            modelos[0].Descripcion = "Liso mate";
            Assert.True(modelos[0].WriteByReferencia(0, 0));
            // M2 already exists, so rewriting it by reference must not add a row: the reload
            // expects three models, not four.
            modelos.AddWriteByReferencia(modelos[1]);
            modelos.AddWrite("M3", 1, "Modelo3", "&M3", "Nuevo", 0, "0", 0, 2);
            // Sin posición propia ni dada no hay nada que borrar
            Assert.Equal(0, new Modelo(modelos) { Rank = -1, Line = -1 }.Delete());

            TablaModelos leidos = new TablaModelos(new Appli(), fichero, "");
            leidos.Carga();
            Assert.Equal(new[] { "Liso mate", "Ranurado", "Nuevo" }, leidos.Select(x => x.Descripcion));
        }

        [Fact]
        public void AcabadoModelo_SeReescribePorReferenciaEnSuLineaYSuColumna()
        {
            string fichero = Carga("[ARTICLESLIE_1]", "0\tM1\tRoble\t\t\t3", "1\tM2\tBlanco\t\t\t5");
            TablaModeloAcabado acabados = new TablaModeloAcabado(new Appli(), fichero, "");
            ModeloAcabado blanco = new ModeloAcabado(acabados);
            blanco.Read(1, 0);
            blanco.Colorido1 = 7;
            // The first write finds the row by its reference, Blanco. After the rename to Nieve,
            // Write(1, 0) goes by position. The line count, still 2, shows that neither call added
            // a row.
            Assert.True(blanco.WriteByReferencia(1, 0));
            blanco.Referencia = "Nieve";
            Assert.True(blanco.Write(1, 0));

            ModeloAcabado leido = new ModeloAcabado(acabados);
            leido.Read(1, 0);
            Assert.Equal(2, new Appli().Catalog.TableGetLinesNb(CatalogEnum.TableId.ARTICLESLIE_1, -1));
            Assert.Equal("Nieve", leido.Referencia);
            Assert.Equal(7, leido.Colorido1);
        }
    }
}
