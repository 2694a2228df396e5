/*
 * Tests that textures load with their file name and colour, and that AddWriteByCodigo and
 * AddWriteByReferencia either add a texture or rewrite an existing line, checked by reading the
 * file again after Save.
 */
using System.Drawing;
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class TexturasTests : CatalogoPrueba
    {
        [Fact]
        public void Texturas_SeCarganYSeAnadenPorCodigo()
        {
            string fichero = Carga("[TEXTURE]", "0\tT01\tGris\t" + Textura.ColorKD("128", "128", "128") + "\tgris.jpg");
            TablaTexturas texturas = new TablaTexturas(new Appli(), fichero, "", true);
            Textura gris = texturas.Single();
            Assert.Equal("gris.jpg", gris.Fichero);
            // ColorKD encodes the three components for the file, and ColorRGB turns them back into
            // the same colour.
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), gris.ColorRGB.ToArgb());

            texturas.AddWriteByCodigo("T02", "Nogal", "nogal.jpg");
            Assert.True(texturas.Last().Save());

            Textura nogal = new TablaTexturas(new Appli(), fichero, "", true).Single(x => x.Codigo == "T02");
            Assert.Equal("Nogal", nogal.Referencia);
            Assert.Equal("nogal.jpg", nogal.Fichero);
            // A texture added by code gets a specular coefficient of 0,40, written with a decimal
            // comma.
            Assert.Equal("0,40", nogal.CoefEspecular);
        }

        [Fact]
        public void Texturas_SeReescribenPorReferenciaYPorCodigoEnSuLinea()
        {
            string fichero = Carga("[TEXTURE]", "0\tT01\tGris\t\tgris.jpg", "0\tT02\tNogal\t\tnogal.jpg");
            TablaTexturas texturas = new TablaTexturas(new Appli(), fichero, "");
            texturas.AddWriteByReferencia("T11", "Gris", "gris2.jpg");
            texturas.AddWriteByReferencia("T12", "Nogal", "nogal2.jpg");
            // T11 is by now the code of the former Gris line, so this call rewrites that line's
            // name and file; the file ends with two textures and none added.
            texturas.AddWriteByCodigo("T11", "Gris claro", "gris3.jpg");
            Assert.True(texturas.Last().Save());

            Assert.Equal(new[] { "T11 Gris claro gris3.jpg", "T12 Nogal nogal2.jpg" },
                new TablaTexturas(new Appli(), fichero, "", true).Select(x => x.Codigo + " " + x.Referencia + " " + x.Fichero));
        }
    }
}
