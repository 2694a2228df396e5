/*
 * Runs the KitchenDrawHost program end to end with a catalogue, an object reference and optional
 * extra arguments, acts on each window it opens, then inspects the resulting scene through a new
 * Appli. Arrancar resets Sesion, backs up PluginConfig.ini and starts a WinForms timer whose ticks
 * hand every open form, numbered from 1 in the order the ticks find them, to the test's callback
 * and then close it. Main must return 0, and the ini is restored afterwards. Pulsar raises
 * protected mouse handlers so pictures and grid rows can be clicked without a user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AsistElemBajoEscalera.Classes;
using AsistElemBajoEscalera.Forms;
using AsistElemBajoEscalera.Forms.UserControls;
using AsistElemBajoEscalera.Utils;
using KD.SDK;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    /// <summary>
    /// xUnit runs the Catalogo collection one test at a time, so these host runs and the other
    /// tests that read catalogues or PluginConfig.ini do not overlap.
    /// </summary>
    [Collection("Catalogo")]
    public class KitchenDrawHostTests
    {
        [Fact]
        public void Arranque_ElMenuDelCascoAbreElAsistenteQueReescribeSuScript()
        {
            // Cierra cada ventana: el asistente de la colocación sin cambios, el del menú tras aplicar 1800 al costado izquierdo
            List<string> ventanas = Arrancar((form, numero) =>
            {
                if (numero == 2)
                {
                    // Set and applied inside the callback, before Arrancar closes the window.
                    form.Controls.Find("tbAlturaCostadoIzq", true)[0].Text = "1800";
                    ((Button)form.Controls.Find("bAplicar", true)[0]).PerformClick();
                }
            }, "AELE_Muestra.txt", "VESTIDOR INTERIOR 1000 V");

            Scene escena = new Appli().Scene;
            int casco = escena.SceneGetObjectId(0);
            // One menu entry is registered for the casing; its method name and its 2401 position
            // value are checked as given.
            Assert.Equal("AsistElemBajoEscalera", Sesion.ElementosMenu.Single().Metodo);
            Assert.Equal(2401, Sesion.ElementosMenu.Single().DespuesDe);
            Assert.Equal(2, ventanas.Count);
            // The casing's height reads back as 1800, the value typed, and the child's description
            // gives 240 cm right and 180 cm left; the 600 left drop equals that 2400 − 1800 mm
            // difference.
            Assert.Contains("@VAR(\"Caida Izquierda\"=600)", escena.ObjectGetScript(casco));
            Assert.Equal("1800", escena.ObjectGetInfo(casco, SceneEnum.ObjectInfo.OI_SIZEZ));
            Assert.EndsWith("Altura Cost. derecho: 240 cm; Altura Cost. izquierdo: 180 cm",
                escena.ObjectGetInfo(escena.ObjectGetChildId(casco, 0, false), SceneEnum.ObjectInfo.OI_NAME_FORMULA));
        }

        [Fact]
        public void Cajeado_LosAsistentesDeEncastresPonenElScriptCentralYElCajeadoConSusMedidas()
        {
            // En el asistente de la colocación: imagen central, paso 2, las medidas y aceptar; en el del menú (solo paso 2), otro fondo
            List<string> ventanas = Arrancar((form, numero) =>
            {
                if (numero == 1)
                {
                    // Several ucImagenEncastre controls exist; the one typed CENTRAL is picked.
                    Control central = form.Controls.Find("ucImagenEncastre", true).Cast<ucImagenEncastre>().Single(x => x.Tipo == "CENTRAL");
                    Pulsar(central.Controls["pbImagen"], "OnClick");
                    ((Button)form.Controls.Find("bGuardarCambios", true)[0]).PerformClick();
                    // 200 + 500 + 300 gives the full 1000 width.
                    form.Controls.Find("tbLongLadoIzquierdo", true)[0].Text = "200";
                    form.Controls.Find("tbLongEncastre", true)[0].Text = "500";
                    form.Controls.Find("tbLongLadoDerecho", true)[0].Text = "300";
                }
                // Runs for both windows, so the second window's 250 overwrites the 200 and is what
                // PAGU and the description show.
                form.Controls.Find("tbFondoEncastre", true)[0].Text = numero == 1 ? "200" : "250";
                ((Button)form.Controls.Find("bGuardarCambios", true)[0]).PerformClick();
            }, "AELE_Muestra.txt", "INTERIOR CAJEADO 1000");

            Scene escena = new Appli().Scene;
            int casco = escena.SceneGetObjectId(0);
            Assert.Equal("AsistenteEncastres", Sesion.ElementosMenu.Single().Metodo);
            Assert.Equal(new[] { "frmAsistenteEncastre", "frmAsistenteEncastre" }, ventanas);
            // La plantilla MECCOL del capítulo 999 con las medidas dadas, más el cajeado central
            Assert.Equal("@VAR(\"LDER\"=300) @VAR(\"LAGU\"=500) @VAR(\"PAGU\"=250) @VAR(\"LIZQ\"=200) &BALDA-EC(L=LAGU,P=PAGU) &CVC_CJ",
                escena.ObjectGetScript(casco));
            Assert.Equal("CVC_CJ", escena.ObjectGetInfo(escena.ObjectGetChildId(casco, 1, false), SceneEnum.ObjectInfo.OI_REF));
            // Las medidas una sola vez: el cajeado es un hijo nuevo del script, con la descripción del catálogo
            Assert.Equal(string.Join(Environment.NewLine, "Cajeado central", " - Ancho: 500", " - Fondo: 250", " - Lado izquierdo: 200", " - Lado derecho: 300"),
                escena.ObjectGetInfo(escena.ObjectGetChildId(casco, 1, false), SceneEnum.ObjectInfo.OI_NAME_FORMULA));
        }

        [Fact]
        public void Cajeado_MedidasQueNoSumanLaAnchuraSeAvisanSinCerrarNiGuardarse()
        {
            // En el asistente de la colocación: imagen central, paso 2, solo el encastre (500 de 1000) y aceptar; otro temporizador cierra el aviso
            List<string> avisos = new List<string>();
            // Captured inside the callback, before Arrancar closes the form, to show the warning
            // did not close it.
            bool abierta = false;
            Arrancar((form, numero) =>
            {
                if (numero == 1)
                {
                    Control central = form.Controls.Find("ucImagenEncastre", true).Cast<ucImagenEncastre>().Single(x => x.Tipo == "CENTRAL");
                    Pulsar(central.Controls["pbImagen"], "OnClick");
                    ((Button)form.Controls.Find("bGuardarCambios", true)[0]).PerformClick();
                    form.Controls.Find("tbLongEncastre", true)[0].Text = "500";
                    form.Controls.Find("tbFondoEncastre", true)[0].Text = "200";
                    // The inner timer, faster than Arrancar's, is already running when the click
                    // is made, so it can close every other open window, the warning, and record
                    // its title while the click is in progress; using disposes it once the click
                    // returns.
                    using (Timer aviso = new Timer { Interval = 100 })
                    {
                        aviso.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(x => x != form).ToList().ForEach(x => { avisos.Add(x.Text); x.Close(); });
                        aviso.Start();
                        ((Button)form.Controls.Find("bGuardarCambios", true)[0]).PerformClick();
                    }
                    abierta = form.Visible;
                }
            }, "AELE_Muestra.txt", "INTERIOR CAJEADO 1000", "0");

            Scene escena = new Appli().Scene;
            // Exactly one warning, the form stayed open, and no recess block code was stored on
            // the casing.
            Assert.Single(avisos);
            Assert.True(abierta);
            Assert.Equal("", escena.ObjectGetCustomInfo(escena.SceneGetObjectId(0), "BlockCodeEncastre"));
        }

        [Fact]
        public void Cajeado_UnaBaldaEnRinconSinBloqueDeEncastreSeReconoceYTomaLasMedidas()
        {
            // Durante el asistente de la colocación, con escenas nuevas de la balda, que es de encastre solo por su script
            bool lAbierta = false;
            string script = null;
            Exception error = null;
            Arrancar((form, numero) =>
            {
                if (numero == 1)
                {
                    int balda = new Appli().Scene.SceneGetObjectId(0);
                    // Record.Exception keeps anything thrown inside the timer callback for the
                    // asserts made after Main returns.
                    error = Record.Exception(() =>
                    {
                        lAbierta = new AsistScene(new Appli(), balda).EncastreLAbierta;
                        // The third measure, 250, is the one that appears as LAGU in the script.
                        new AsistScene(new Appli(), balda).ColocarMedidasEncastreEnFondo(1, 300, 250, 450, 300);
                        script = new Appli().Scene.ObjectGetScript(balda);
                    });
                }
            }, "AELE_Muestra.txt", "BALDA RINCON IZQUIERDA", "0");

            Assert.Null(error);
            Assert.True(lAbierta);
            Assert.Contains("@VAR(\"LAGU\"=250)", script);
        }

        [Fact]
        public void Configuracion_SinCodigos004005999ElUsuarioLosAsignaYElCatalogoSeGuarda()
        {
            // A unique temporary folder holds a copy of the sample catalogue whose rank-0 lines
            // with codes 004, 005 and 999 are renamed to 040, 050 and 990, so none of the three
            // codes is present.
            string carpeta = Path.Combine(Path.GetTempPath(), "AELE_" + Guid.NewGuid().ToString("N"));
            string catalogo = Path.Combine(carpeta, "AELE_SinCodigos.txt");
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(catalogo, File.ReadAllText(Path.Combine(Config.PathPlugin, "AELE_Muestra.txt"))
                .Replace("0\t004\t", "0\t040\t").Replace("0\t005\t", "0\t050\t").Replace("0\t999\t", "0\t990\t"));
            try
            {
                // En el formulario de configuración, doble clic en cada capítulo: el primero toma 999, el segundo 004, el tercero 005
                List<string> ventanas = Arrancar((form, numero) =>
                {
                    if (numero == 1)
                    {
                        DataGridView secciones = (DataGridView)form.Controls.Find("dgvSecciones", true)[0];
                        foreach (string seccion in new[] { "@SCRIPTS ENCASTRE", ">>>>>FRENTES ABATIBLES", ">>>>>FRENTES CORREDEROS" })
                        {
                            // The row is found by its Referencia cell and made current before the
                            // double click.
                            secciones.CurrentCell = secciones.Rows.Cast<DataGridViewRow>().Single(x => (string)x.Cells["Referencia"].Value == seccion).Cells[0];
                            Pulsar(secciones, "OnDoubleClick");
                        }
                        ((Button)form.Controls.Find("bGuardarCambios", true)[0]).PerformClick();
                    }
                }, catalogo, "VESTIDOR INTERIOR 1000 V", "0");

                // The configuration errors window opens first; after saving, the placement window
                // follows.
                Assert.Equal(new[] { "frmErroresConfiguracion", "frmColocacionBajoEscalera" }, ventanas);
                // The saved file on disk carries each assigned code beside its chapter name.
                string guardado = File.ReadAllText(catalogo);
                Assert.Contains("0\t999\t@SCRIPTS ENCASTRE", guardado);
                Assert.Contains("0\t004\t>>>>>FRENTES ABATIBLES", guardado);
                Assert.Contains("0\t005\t>>>>>FRENTES CORREDEROS", guardado);
            }
            finally
            {
                // Deletes the copy whatever the outcome.
                Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void Atributos_ElUser5DeUnaBaldaEnRinconPasaAHesqYHesq2()
        {
            // The callback does nothing: the extra arguments pass User5=2100, and both HESQ and
            // HESQ2 take that value.
            Arrancar((form, numero) => { }, "AELE_Muestra.txt", "BALDA RINCON IZQUIERDA", "OnObjectAttributsAfter", "User5=2100");

            Scene escena = new Appli().Scene;
            string script = escena.ObjectGetScript(escena.SceneGetObjectId(0));
            Assert.Contains("@VAR(\"HESQ\"=2100)", script);
            Assert.Contains("@VAR(\"HESQ2\"=2100)", script);
        }

        [Fact]
        public void Descripcion_EditDescriptionMuestraLaDelObjetoYGuardaLaAceptada()
        {
            Scene escena = new Appli().Scene;
            string mostrada = null, actual = null;
            List<string> ventanas = Arrancar((form, numero) =>
            {
                if (form is frmTestSetDescription)
                {
                    TextBox descripcion = (TextBox)form.Controls.Find("tbDescripcion", true)[0];
                    mostrada = descripcion.Text;
                    // Read while the dialog is open, so it is the description from before
                    // acceptance that the box must show.
                    actual = escena.ObjectGetInfo(escena.SceneGetObjectId(0), SceneEnum.ObjectInfo.OI_NAME_FORMULA);
                    descripcion.Text = "Vestidor del pasillo";
                    ((Button)form.Controls.Find("bAceptar", true)[0]).PerformClick();
                }
            }, "AELE_Muestra.txt", "VESTIDOR INTERIOR 1000 V", "EditDescription");

            Assert.Equal(new[] { "frmColocacionBajoEscalera", "frmTestSetDescription" }, ventanas);
            Assert.False(string.IsNullOrEmpty(mostrada));
            Assert.Equal(actual, mostrada);
            // After bAceptar the object's description is the text entered.
            Assert.Equal("Vestidor del pasillo", escena.ObjectGetInfo(escena.SceneGetObjectId(0), SceneEnum.ObjectInfo.OI_NAME_FORMULA));
        }

        [Fact]
        public void Puertas_ColocarPuertasPoneLasDelBloqueElegidoConSuAcabadoYEtiquetadasAlCasco()
        {
            // En el asistente de la colocación: bloque PLISA (capítulo 004), dos puertas, segundo acabado y "Colocar puertas"
            Arrancar((form, numero) =>
            {
                if (numero == 1)
                {
                    ListBox puertas = (ListBox)form.Controls.Find("lbPuertasDisponibles", true)[0];
                    puertas.SelectedItem = puertas.Items.Cast<AsistBloque>().Single(x => x.Codigo == "PLISA");
                    ((RadioButton)form.Controls.Find("rbDosPuertas", true)[0]).Checked = true;
                    ((ComboBox)form.Controls.Find("cbAcabadosPuerta", true)[0]).SelectedIndex = 1;
                    ((Button)form.Controls.Find("bColocar", true)[0]).PerformClick();
                }
            }, "AELE_Muestra.txt", "VESTIDOR INTERIOR 1000 V", "0");

            Scene escena = new Appli().Scene;
            int casco = escena.SceneGetObjectId(0);
            // Doors are found by their CUSTOM_INFO_PADRE variable holding the casing id, not by
            // scene parentage, which the next asserts show is not the casing.
            List<int> colocadas = Enumerable.Range(0, escena.SceneGetObjectsNb()).Select(escena.SceneGetObjectId)
                .Where(x => Extensions.RecuperarVariable(escena, x, AsistScene.CUSTOM_INFO_PADRE) == casco.ToString()).ToList();
            Assert.Equal(new[] { "PLISA 500 I", "PLISA 500 D" }, colocadas.Select(x => escena.ObjectGetInfo(x, SceneEnum.ObjectInfo.OI_REF)));
            Assert.All(colocadas, x => Assert.NotEqual(casco, escena.ObjectGetParentId(x)));
            // The first comma-separated value of the second ;; part of the finishes config is 1,
            // the index chosen in cbAcabadosPuerta.
            Assert.All(colocadas, x => Assert.Equal("1", escena.ObjectGetFinishesConfig(x).Split(new[] { ";;" }, StringSplitOptions.None)[1].Split(',')[0]));
        }

        [Fact]
        public void Puertas_SinPuertasIzquierdasEnElBloqueLasEspecialesAvisanDelError()
        {
            // Durante el asistente de la colocación: el bloque PVIDRIO sin sus puertas izquierdas y una puerta izquierda
            Exception error = null;
            Arrancar((form, numero) =>
            {
                if (numero == 1)
                {
                    AsistScene asist = new AsistScene(new Appli(), new Appli().Scene.SceneGetObjectId(0));
                    AsistBloque vidrio = asist.ListaPuertasTiradaVertical().Single(x => x.Codigo == "PVIDRIO");
                    vidrio.ListaArticulos.RemoveAll(x => x.Apertura == "I");
                    error = Record.Exception(() => asist.ColocarPuertasEspeciales(vidrio, 1000, 500, -1, -1, "1"));
                }
            }, "AELE_Muestra.txt", "VESTIDOR INTERIOR 1000 V", "0");

            // IsType requires exactly ColocacionPuertaException, not a derived type.
            Assert.IsType<ColocacionPuertaException>(error);
        }

        /// <summary>
        /// Arranca el anfitrión con un temporizador que pasa cada ventana que se abre (con su número, desde 1) a <paramref name="usar"/>
        /// y la cierra; devuelve los tipos de las ventanas abiertas. Deja PluginConfig.ini como estaba.
        /// </summary>
        private static List<string> Arrancar(Action<Form, int> usar, params string[] args)
        {
            // Runs first every time; the tests later read Sesion.ElementosMenu with Single,
            // expecting only this run's entry.
            Sesion.Reiniciar();
            string ini = Path.Combine(Config.PathPlugin, "PluginConfig.ini");
            // Text kept to restore in finally, since the host run may write the ini.
            string original = File.ReadAllText(ini);
            List<string> ventanas = new List<string>();
            // A WinForms timer ticks on the thread running Main's windows, so the callback can
            // touch controls directly.
            Timer temporizador = new Timer { Interval = 200 };
            temporizador.Tick += (sender, e) =>
            {
                // ToList takes a snapshot because Close changes Application.OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    ventanas.Add(form.GetType().Name);
                    // The count after adding is the number, so the first window seen is 1; each
                    // window is handed over once and closed on the same tick.
                    usar(form, ventanas.Count);
                    form.Close();
                }
            };
            try
            {
                temporizador.Start();
                // The callback only runs while Main is executing; a non-zero return fails the
                // test.
                Assert.Equal(0, KitchenDrawHost.Program.Main(args));
            }
            finally
            {
                // Disposed so it cannot tick after this run.
                temporizador.Dispose();
                File.WriteAllText(ini, original);
            }
            return ventanas;
        }

        /// <summary>
        /// Lanza un evento de ratón de un control (OnClick, OnDoubleClick) como si el usuario lo hiciera.
        /// </summary>
        private static void Pulsar(Control control, string evento)
        {
            // OnClick and OnDoubleClick are protected on Control, hence the non-public instance
            // lookup; EventArgs.Empty is their single argument.
            typeof(Control).GetMethod(evento, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
