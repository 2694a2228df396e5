/*
 * Tests reading 3D entities with their primitives, and rewriting a single primitive row in place,
 * each against a small catalog written by Carga.
 */
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    [Collection("Catalogo")]
    public class EntidadesTests : CatalogoPrueba
    {
        [Fact]
        public void Entidad3D_SeLeeConSusPrimitivas()
        {
            string fichero = Carga("[Entidades3D]", "0\tCAJON\t600\t560\t200", "0\tPUERTA\t400\t20\t700\t0\t0\t90\t0\t0\t1\t0\t2",
                "[_3DPRIMCODES]", "0\tP1\tCAJON", "1\tP2\tPUERTA\t1\tROBLE\t80", "1\tP3\tPUERTA\t1\tPOMO\t50");
            Catalogo catalogo = new Catalogo(new Appli(), fichero, "");
            Entidad3D puerta = new Entidad3D(catalogo.Entidades3D, 1);
            // With rank -1, index 1 picks the second [Entidades3D] row, PUERTA. Counting columns
            // after the rank, it gives Altura 700 (column 3), Angulo 90 (column 6) and NBloques 2
            // (column 11, the last).
            puerta.Read(-1, 1);
            // Only rows naming PUERTA in their second column are expected as primitives, so P1,
            // which names CAJON, is left out.
            puerta.CargaPrimitivas();

            Assert.Equal("PUERTA", puerta.Referencia);
            Assert.Equal(700, puerta.Altura);
            Assert.Equal(90, puerta.Angulo);
            Assert.Equal(2, puerta.NBloques);
            Assert.Equal(new[] { "P2", "P3" }, puerta.Primitivas3D.Select(x => x.Codigo));
            Assert.Equal("POMO", puerta.Primitivas3D[1].Textura);
            Assert.Equal(50, puerta.Primitivas3D[1].Intensidad);
        }

        [Fact]
        public void Primitiva3D_LeidaSeReescribeConSuCodigoYSuSentidoTransmitido()
        {
            string fichero = Carga("[Entidades3D]", "0\t_3DPRIMCODES", "0\tPUERTA",
                "[_3DPRIMCODES]", "0\tLL3D", "1\tP2\tPUERTA\t1\tROBLE\t80\t0\t1\tI\tD");
            Catalog catalog = new Appli().Catalog;
            Primitiva3D p2 = new Primitiva3D(new TablaPrimitivas3D(catalog, fichero, ""));
            p2.Read(1, 0);
            p2.SentidoTransmitido = "I";

            Assert.True(p2.Write(1, 0));
            Assert.Equal("P2", catalog.TableGetLineInfo(CatalogEnum.TableId._3DPRIMCODES, 1, 0, 0));
            Assert.Equal("I", catalog.TableGetLineInfo(CatalogEnum.TableId._3DPRIMCODES, 1, 0, 8));
        }
    }
}
