/*
 * Checks that ElementoBajoEscaleraHelper leaves a script untouched when the variable is absent,
 * and that it keeps the script from before the first change it saves on a placed sample object.
 */
using System.IO;
using AsistElemBajoEscalera.Classes;
using AsistElemBajoEscalera.Utils;
using KD.SDK;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    [Collection("Catalogo")]
    public class ElementoBajoEscaleraHelperTests
    {
        [Fact]
        public void Script_SinLaVariableQuedaComoEstaYElPrimerCambioGuardaElOriginal()
        {
            Sesion.Reiniciar();
            Appli appli = new Appli();
            Assert.True(appli.Catalog.FileLoad(Path.Combine(Config.PathPlugin, "AELE_Muestra.txt"), ""));
            int casco = appli.Scene.EditPlaceObject(appli.Catalog.GetInfo(CatalogEnum.InfoId.FILEPATH), "VESTIDOR INTERIOR 1000 V", 0, 0, 0, 0, 0, 0, 0, 0, 0, false, false, false);
            string original = appli.Scene.ObjectGetScript(casco);
            var helper = new ElementoBajoEscaleraHelper(appli.Scene, casco);

            // The sample object's script has no Caida Trasera variable, so the text comes back
            // unchanged.
            Assert.Equal(original, helper.EstablecerValorVariable(original, "Caida Trasera", "300"));

            string cambiado = helper.EstablecerValorVariable(original, "Caida Derecha", "400");
            Assert.True(helper.EstablecerScriptGuardarCustoms(cambiado, "2400", "2000", "2000", "2400"));
            Assert.Equal(cambiado, appli.Scene.ObjectGetScript(casco));
            // The script from before the change is still available after the new one is set.
            Assert.Equal(original, helper.RecuperaScriptOriginal());
        }
    }
}
