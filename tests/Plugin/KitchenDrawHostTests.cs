using System.IO;
using System.Linq;
using System.Windows.Forms;
using AsistElemBajoEscalera.Utils;
using KD.SDK;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    [Collection("Catalogo")]
    public class KitchenDrawHostTests
    {
        [Fact]
        public void Arranque_ElMenuDelCascoAbreElAsistenteQueReescribeSuScript()
        {
            Sesion.Reiniciar();
            string ini = Path.Combine(Config.PathPlugin, "PluginConfig.ini");
            string original = File.ReadAllText(ini);
            int abiertos = 0;
            // Cierra cada ventana: el asistente de la colocación sin cambios, el del menú tras aplicar 1800 al costado izquierdo
            Timer temporizador = new Timer { Interval = 200 };
            temporizador.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (++abiertos == 2)
                    {
                        form.Controls.Find("tbAlturaCostadoIzq", true)[0].Text = "1800";
                        ((Button)form.Controls.Find("bAplicar", true)[0]).PerformClick();
                    }
                    form.Close();
                }
            };
            try
            {
                temporizador.Start();
                Assert.Equal(0, KitchenDrawHost.Program.Main(new[] { "AELE_Muestra.txt", "VESTIDOR INTERIOR 1000 V" }));
            }
            finally
            {
                temporizador.Dispose();
                File.WriteAllText(ini, original);
            }

            Scene escena = new Appli().Scene;
            int casco = escena.SceneGetObjectId(0);
            Assert.Equal("AsistElemBajoEscalera", Sesion.ElementosMenu.Single().Metodo);
            Assert.Equal(2, abiertos);
            Assert.Contains("@VAR(\"Caida Izquierda\"=600)", escena.ObjectGetScript(casco));
            Assert.Equal("1800", escena.ObjectGetInfo(casco, SceneEnum.ObjectInfo.OI_SIZEZ));
            Assert.EndsWith("Altura Cost. derecho: 240 cm; Altura Cost. izquierdo: 180 cm",
                escena.ObjectGetInfo(escena.ObjectGetChildId(casco, 0, false), SceneEnum.ObjectInfo.OI_NAME_FORMULA));
        }
    }
}
