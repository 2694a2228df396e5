/*
 * Checks the Catalogo wrapper from start to finish over a small catalog. It counts the section
 * rows and loads the single model. It then checks that a changed model description survives
 * WriteDescripcion, Save and a new FileLoad of the same file.
 */
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class CatalogoTests : CatalogoPrueba
    {
        [Fact]
        public void Catalogo_CuentaCapitulosCargaModelosYSeGuarda()
        {
            string fichero = Carga("[SECTION]", "0\t004\tBajos\t1", "0\t005\tAltos\t0",
                "[Block]", "0\tB1\t&CAJA\tBajo\t3", "[Articulo]", "0\tB1-40\tI", "0\tB1-60\tD", "0\tB1-80\tI",
                "[MODELES]", "0\tM1\t1\tModelo1\t&M1\tLiso\t0\t0");
            Catalogo catalogo = new Catalogo(new Appli(), fichero, "");

            // NCapitulos is 2 because [SECTION] holds two rows, 004 and 005.
            Assert.Equal(2, catalogo.NCapitulos);
            Assert.Equal(1, catalogo.CargaModelos());
            Assert.Equal("Liso", catalogo.Modelos[0].Descripcion);

            catalogo.Modelos[0].Descripcion = "Liso mate";
            Assert.True(catalogo.Modelos[0].WriteDescripcion(-1, 0));
            Assert.True(catalogo.Save());
            // Reloading from disk before building a new Catalogo makes the final assert read the
            // saved file, not the rows edited in memory.
            new Appli().Catalog.FileLoad(fichero, "");
            Catalogo leido = new Catalogo(new Appli(), fichero, "");
            leido.CargaModelos();
            Assert.Equal("Liso mate", leido.Modelos[0].Descripcion);
        }
    }
}
