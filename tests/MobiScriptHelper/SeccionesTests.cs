/*
 * Tests loading sections, blocks and articles from catalogue files given to Carga, looking them up
 * by code, name and article reference, and writing changes back either into their own catalogue
 * line or to the file. A line's leading number ties it to a parent: a block line's number picks a
 * section, and an article line's number picks a block counted over the whole block table.
 */
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class SeccionesTests : CatalogoPrueba
    {
        [Fact]
        public void Secciones_SeCarganSeBuscanYGuardanSuCodigo()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t0", "0\t005\tAltos\t0");
            TablaSecciones secciones = new TablaSecciones(new Appli(), fichero, "");
            secciones.Carga();
            Assert.Equal(new[] { "004", "005" }, secciones.Select(x => x.Codigo));

            secciones.LoadByCode("005");
            Assert.Equal("Altos", secciones.Last.Referencia);
            secciones.LoadByName("Bajos");
            Assert.Equal("004", secciones.Last.Codigo);

            Seccion altos = secciones[1];
            altos.Codigo = "999";
            // The second argument is the section's position, 1 for 005; Save then writes the file
            // that the reload below reads back.
            Assert.True(altos.Write(-1, 1));
            Assert.True(altos.Save());

            // Reloading the file makes the check see what Save stored rather than the in-memory
            // change.
            new Appli().Catalog.FileLoad(fichero, "");
            TablaSecciones leidas = new TablaSecciones(new Appli(), fichero, "");
            leidas.Carga();
            Assert.Equal(new[] { "004", "999" }, leidas.Select(x => x.Codigo));
        }

        [Fact]
        public void Secciones_SeCarganPorNombreYSeReescribenPorReferenciaEnSuLinea()
        {
            // Con artículos en el catálogo: sin ellos cada tabla de bloques nueva lo vuelve a cargar del fichero
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t0", "0\t005\tAltos\t0", "[Articulo]", "0\tB1-40\tI");
            TablaSecciones secciones = new TablaSecciones(new Appli(), fichero, "");
            secciones.LoadSeccionPorNombre("Altos");
            Assert.Equal("005", secciones.Single().Codigo);

            // AddWrite finds the line by name and rewrites its code and last column there: the
            // table still has two lines, none appended.
            secciones.AddWrite("014", "Bajos", 2);
            secciones.AddWrite("015", "Altos", 1);
            Assert.Equal(new[] { "014\tBajos\t2", "015\tAltos\t1" },
                Lineas(CatalogEnum.TableId.SECTION));
        }

        [Fact]
        public void Bloques_CarganSusArticulosEnCadaSeccion()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t2", "0\t005\tAltos\t1",
                "[Block]", "0\tB1\t&CAJA\tBajo 1 puerta\t2\tsobre\t0\t0\tF1\tBajo de una puerta",
                "0\tB2\t&CAJA\tBajo 2 puertas\t1\tdebajo\t0\t0\tF1\tBajo de dos puertas",
                "1\tA1\t&ALTO\tAlto\t1\tsobre\t1400\t0\tF2\tAlto",
                "[Articulo]", "0\tB1-40\tI\t400\t560\t720", "0\tB1-60\tD\t600\t560\t720",
                "1\tB2-80\tPL\t800\t560\t720", "2\tA1-60\tI\t600\t350\t700");
            TablaSecciones secciones = new TablaSecciones(new Appli(), fichero, "");
            secciones.Carga();

            Bloque b2 = secciones[0].Bloques[1];
            Assert.Equal("Bajo 2 puertas", b2.DescripcionCorta);
            // B2's fifth column, 1, is what comes back as the installation type.
            Assert.Equal(1, b2.TipoInstalacionInt);
            Assert.Equal(new[] { "B1-40", "B1-60" }, secciones[0].Bloques[0].Articulos.Select(x => x.Referencia));
            Assert.Equal(800, b2.Articulos.Single().Ancho);
            // Three articles: B1-40 and B1-60 under B1, and B2-80 under B2.
            Assert.Equal(3, secciones[0].NArticulos);
            Assert.Same(b2, secciones[0].RecuperaBloquePorReferencia("B2-80"));

            Bloque alto = secciones[1].Bloques.Single();
            // A1 is the first block of section 005 but the third block line, so the article
            // numbered 2 is its own; its 1400 comes back as AlturaInstal.
            Assert.Equal(1400, alto.AlturaInstal);
            Assert.Equal("A1-60", alto.Articulos.Single().Referencia);
            Assert.Same(secciones[1], secciones.RecuperaSeccionPorReferencia("A1-60"));
        }

        [Fact]
        public void Bloques_SinSeccionCarganTodosLosCapitulosConSusArticulos()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t2", "0\t005\tAltos\t1",
                "[Block]", "0\tB1\t&CAJA\tBajo 1 puerta\t2", "0\tB2\t&CAJA\tBajo 2 puertas\t1", "1\tA1\t&ALTO\tAlto\t1",
                "[Articulo]", "0\tB1-40\tI", "0\tB1-60\tD", "1\tB2-80\tPL", "2\tA1-60\tI");
            TablaBloques bloques = new TablaBloques(new Appli(), fichero, "");
            bloques.Carga();

            // Without a section every block is loaded in file order, and ListadoArticulos lists
            // their articles block by block.
            Assert.Equal(new[] { "B1", "B2", "A1" }, bloques.Select(x => x.Codigo));
            Assert.Equal(new[] { "B1-40", "B1-60", "B2-80", "A1-60" }, bloques.ListadoArticulos.Select(x => x.Referencia));
        }

        [Fact]
        public void Bloque_DuplicadoConservaSuTipoDeInstalacionYSuTarificacion()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t1", "[Block]", "0\tB1\t&CAJA\tBajo\t0\tdebajo\t0\t38\tF1\tBajo de una puerta");
            TablaSecciones secciones = new TablaSecciones(new Appli(), fichero, "");
            secciones.Carga();
            secciones[0].Bloques[0].Duplicar(0, 1);

            Catalog catalog = new Appli().Catalog;
            Assert.Equal(catalog.TableGetLine(CatalogEnum.TableId.Block, 0, 0), catalog.TableGetLine(CatalogEnum.TableId.Block, 0, 1));
        }
    }
}
