using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using QuaneRix.Utilities;
using Xunit;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class TextFilesTests
    {
        [Theory]
        [InlineData("es-ES", "1234567.5", "1.234.567,5")]
        [InlineData("es-ES", "123", "123")]
        [InlineData("es-ES", "-123456.5", "-123.456,5")]
        public void CultureNumberFormat_WritesKitchenDrawNumberInCurrentCulture(string cultura, string valor, string esperado)
        {
            CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
            try
            {
                Assert.Equal(esperado, valor.cultureNumberFormat());
                Assert.Equal(double.Parse(valor, CultureInfo.InvariantCulture), double.Parse(valor.cultureNumberFormat()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = anterior;
            }
        }

        [Fact]
        public void TextHelpers_CleanCodesAndDetectEncoding()
        {
            Assert.Equal("MB60", "MB60_IZ_2".formatearCodigoArticulo("_"));
            Assert.Equal("MB60", "MB60".formatearCodigoArticulo("_"));
            Assert.Equal("Proveedor", "@ Proveedor".ArrobaClean());
            Assert.Equal("BL01", "BL01_mate".FinishCodeClean());

            string fichero = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                File.WriteAllText(fichero, "<a/>", new UTF8Encoding(true));
                Assert.Equal(Encoding.UTF8.WebName, fichero.GetEncoding().WebName);
                File.WriteAllText(fichero, "<a/>", Encoding.ASCII);
                Assert.Equal("iso-8859-1", fichero.GetEncoding().WebName);
                File.WriteAllText(fichero, "Hola", Encoding.Unicode);
                Assert.Equal(Encoding.Unicode, fichero.GetTypeEncoding());
                File.WriteAllText(fichero, "Café", Encoding.GetEncoding("ISO-8859-1"));
                Assert.Equal(Encoding.Default, fichero.GetTypeEncoding());
            }
            finally
            {
                File.Delete(fichero);
            }
        }
    }
}
