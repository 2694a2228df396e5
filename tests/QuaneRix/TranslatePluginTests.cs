using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuaneRix.Utilities;
using Xunit;
using Entorno = QuaneRix.Application.Environment;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class TranslatePluginTests : IDisposable
    {
        private readonly string _Fichero = Path.Combine(Entorno.LangLocation, "QRX.ini");
        private readonly bool _CreaPlugins = !Directory.Exists(Entorno.PluginLocation);

        public TranslatePluginTests()
        {
            Directory.CreateDirectory(Entorno.LangLocation);
            File.WriteAllLines(_Fichero, new[]
            {
                "[strings]",
                "key_Error=Failure",
                "key_-__Ancho:__{0}=- Width: {0}",
                "key_Salir=Exit",
                "key_Ayuda=Help",
            });
        }

        public void Dispose()
        {
            File.Delete(_Fichero);
            if (_CreaPlugins && !Directory.EnumerateFiles(Entorno.PluginLocation, "*", SearchOption.AllDirectories).Any())
            {
                Directory.Delete(Entorno.PluginLocation, true);
            }
        }

        [Fact]
        public void TradProperties_ReadLanguageFile_AndFallBackToSpanish()
        {
            TranslatePlugin.StartTranslate("QRX");
            Assert.Equal("Failure", TranslatePlugin.TradError);
            Assert.Equal(" - Width: {0}", TranslatePlugin.TradDescAnchoSustMedida);
            Assert.Equal("Acerca de ...", TranslatePlugin.TradAcercaDe);

            TranslatePlugin.StartTranslate("QRY");
            Assert.Equal("Salir", TranslatePlugin.TextoTraducir("Salir"));
        }

        [Fact]
        public void FormTraduce_TranslatesFormAndNestedControls()
        {
            using (Form form = new Form { Text = "Ayuda" })
            {
                GroupBox grupo = new GroupBox { Text = "Otro" };
                Button boton = new Button { Text = "Salir" };
                grupo.Controls.Add(boton);
                form.Controls.Add(grupo);

                Assert.True(form.FormTraduce("QRX"));
                Assert.Equal("Help", form.Text);
                Assert.Equal("Exit", boton.Text);
                Assert.Equal("Otro", grupo.Text);

                Assert.False(form.FormTraduce("QRZ"));
                Assert.False(boton.SingleControlTraduce(Path.Combine(Entorno.LangLocation, "QRZ.ini")));
            }
        }

        [Theory]
        [InlineData(true, false, false, false, "Exit.")]
        [InlineData(false, true, false, false, "Exit!")]
        [InlineData(false, false, true, false, "Exit?")]
        [InlineData(false, false, false, true, "Exit...")]
        public void TraduceTextFormated_EndsWithTheMarkAskedFor(bool punto, bool exclamacion, bool interrogacion, bool puntosSuspensivos, string esperado)
        {
            Assert.Equal(esperado, new TraduceDataList(_Fichero).TraduceTextFormated("Salir", punto, exclamacion, interrogacion, puntosSuspensivos));
        }
    }
}
