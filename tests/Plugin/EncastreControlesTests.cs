/*
 * Checks the recess measurement controls against a 1000 width: the side and recess lengths must
 * add up to it and the depth must not be 0.
 */
using AsistElemBajoEscalera.Forms.UserControls;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    public class EncastreControlesTests
    {
        [Fact]
        public void DatosValidos_MedidasQueSumanLaAnchuraConFondo()
        {
            string msjError;

            var central = new ucMedidasEncastreCentral("1000") { LIZQ = "300", LENC = "400", LDER = "300", PENC = "200" };
            Assert.True(central.DatosValidos(out msjError));
            central.LDER = "400";
            // 300 + 400 + 400 is 1100, not 1000.
            Assert.False(central.DatosValidos(out msjError));

            var centralLAbierta = new ucMedidasEncastreCentralLAbierta("1000") { LDER = "400", LENC = "600", PENC = "200" };
            Assert.True(centralLAbierta.DatosValidos(out msjError));
            // 400 + 600 is 1000, so only the zero depth fails.
            centralLAbierta.PENC = "0";
            Assert.False(centralLAbierta.DatosValidos(out msjError));
        }
    }
}
