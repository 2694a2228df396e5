/*
 * Tests that block articles pick up their price items and accessory references, that articles and
 * prices are written back in place, and how group prices are chosen. The catalogue tests build
 * their tables through a new Appli over the file returned by Carga; the last test uses
 * ListaArticuloPrecioGrupo alone.
 */
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class PreciosTests : CatalogoPrueba
    {
        [Fact]
        public void PreciosYReferencias_SeCarganConLosArticulosDelBloque()
        {
            // Both price lines and both Acc lines start with 0, yet B2 gets only the B2-80
            // entries, so those are matched by reference; the article line's leading 1 is what
            // places B2-80 under the second block.
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t2", "[Block]", "0\tB1\t&CAJA\tBajo 1 puerta\t1", "0\tB2\t&CAJA\tBajo 2 puertas\t1",
                "[Articulo]", "0\tB1-40\tI\t400", "1\tB2-80\tPL\t800",
                "[Precio]", "0\tB1-40\tI\t100\t120", "0\tB2-80\tPL\t150\t170",
                "[Acc]", "0\tB1-40\tI\tTIR1", "0\tB2-80\tPL\tTIR1\tTIR2");
            Appli appli = new Appli();
            TablaSecciones secciones = new TablaSecciones(appli, fichero, "");
            secciones.LoadByRank(0, true);

            Bloque b2 = secciones[0].Bloques[1];
            Articulo articulo = b2.Articulos.Single();
            Assert.Equal("150", b2.Precios.Single().Precio);
            // Same, not Equal: the article shares its block's price item rather than holding an
            // equal one.
            Assert.Same(b2.Precios.Single(), articulo.PrecioItem);
            // Both lists split the full line after its leading number: reference, opening, then
            // the remaining columns.
            Assert.Equal(new[] { "B2-80", "PL", "150", "170" }, articulo.PrecioItem.Precios);
            Assert.Equal(new[] { "B2-80", "PL", "TIR1", "TIR2" }, articulo.ReferenciasList);
            Assert.Equal("150", articulo.ArticuloPrecio.ListaArticuloPrecioGrupo.EfectivePriceList.Single().Price);

            // The item reads the B2-80 Acc line; once it is added, the table reports B2, the block
            // owning that article, as its parent.
            TablaReferencias referencias = new TablaReferencias(appli, fichero, "", null);
            ReferenciaTableItem referencia = new ReferenciaTableItem(new TablaPrecios(appli, fichero, "", null));
            referencia.ReadByName("B2-80");
            referencias.Add(referencia);
            Assert.Equal(new[] { "B2-80", "PL", "TIR1", "TIR2" }, referencia.Referencias);
            Assert.Equal("B2", referencias.BloquePadre.Codigo);
        }

        [Fact]
        public void Articulos_SeEscribenConPreciosSinCargarlosYSinArticulosNoTienenBloque()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t1", "[Block]", "0\tB1\t&CAJA\tBajo 1 puerta\t1", "[Articulo]", "0\tB1-40\tI\t400");
            Appli appli = new Appli();
            TablaSecciones secciones = new TablaSecciones(appli, fichero, "");
            secciones.LoadByRank(0);
            Articulo articulo = secciones[0].Bloques[0].Articulos.Single();
            articulo.Ancho = 450;

            Assert.True(articulo.Write(-1, 0, true));
            Assert.Equal("450", appli.Catalog.TableGetLineInfo(CatalogEnum.TableId.Articulo, -1, 0, 2));
            Assert.Null(new TablaArticulos(appli, fichero, "", null).BloquePadre);
        }

        [Fact]
        public void Precio_SeReescribePorReferenciaEnSuLinea()
        {
            string fichero = Carga("[Precio]", "0\tB1-40\tI\t100", "0\tB2-80\tPL\t150");
            PrecioTableItem precio = new PrecioTableItem(new TablaPrecios(new Appli(), fichero, "", null));
            precio.ReadByName("B2-80");
            precio.Precio = "160";

            // Only the B2-80 line changes, from 150 to 160, and it keeps its place after B1-40.
            Assert.True(precio.WriteByReferencia(-1, 0));
            Assert.Equal(new[] { "B1-40\tI\t100", "B2-80\tPL\t160" },
                Lineas(CatalogEnum.TableId.Precio));
        }

        [Fact]
        public void ListaPrecios_OrdenaPorGrupoYSinGruposUsaLaColumnaPrecio()
        {
            ListaArticuloPrecioGrupo lista = new ListaArticuloPrecioGrupo();
            lista.Add("Precio", "100");
            lista.Add("Grupo:2 Lacado", "130");
            lista.Add("Grupo:1 Melamina", "110");
            lista.Add("Grupo:3 Cristal", "0");
            // Groups are ordered by their number, the 0 price of group 3 is dropped, and the plain
            // Precio of 100 is ignored while groups exist; PriceByGroup matches the number, not
            // the name.
            Assert.Equal(new[] { "110", "130" }, lista.EfectivePriceList.Select(x => x.Price));
            Assert.Equal("130", lista.PriceByGroup("2").Price);

            ListaArticuloPrecioGrupo soloPrecio = new ListaArticuloPrecioGrupo();
            soloPrecio.Add("Precio", "100");
            Assert.Equal("100", soloPrecio.EfectivePriceList.Single().Price);
        }
    }
}
