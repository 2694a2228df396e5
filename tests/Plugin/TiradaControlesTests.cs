using System;
using System.Reflection;
using System.Windows.Forms;
using AsistElemBajoEscalera.Forms.UserControls;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    public class TiradaControlesTests
    {
        [Fact]
        public void Alturas_AlSalirLaDelMuebleEsLaMayorDeLosCostadosAunqueSeanIguales()
        {
            var puerta = new ucPuerta("2400", "2400", "2000") { AlturaCostadoDer = "2000" };
            Salir(puerta, "tbAlturaCostadoDer");
            Assert.Equal("2000", puerta.AlturaMueble);

            var vertical = new ucTiradaVertical("2400", "2400", "2000") { AlturaCostadoDer = "2000" };
            Salir(vertical, "tbAlturaCostadoDer");
            Assert.Equal("2000", vertical.AlturaMueble);
        }

        [Fact]
        public void Profundidades_AlSalirLaDelMuebleEsLaMayorDeLosCostados()
        {
            var posterior = new ucTiradaPosterior("600", "400", 1001) { ProfundidadCostDer = "300" };
            Salir(posterior, "tbProfundidadCostDer");
            Assert.Equal("400", posterior.ProfundidadMueble);

            var estante = new ucTiradaPosteriorEstante { ProfundidadMueble = "400", ProfundidadCostDer = "200", ProfundidadCostIzq = "300" };
            Salir(estante, "tbProfundidadCostDer");
            Assert.Equal("300", estante.ProfundidadMueble);
        }

        [Fact]
        public void Chaflan_CambiarSuPosicionEnElEstanteAvisaDeLaModificacion()
        {
            var estante = new ucTiradaPosteriorEstante();
            int avisos = 0;
            estante.ValorModificado += (sender, e) => avisos++;

            estante.TipoChaflan = 1002;
            Assert.Equal(1, avisos);
        }

        /// <summary>
        /// Lanza el evento Leave de una caja del control, como cuando el usuario sale de ella.
        /// </summary>
        private static void Salir(Control control, string caja)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control.Controls.Find(caja, true)[0], new object[] { EventArgs.Empty });
        }
    }
}
