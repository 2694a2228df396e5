/*
 * Checks ListaAsistBloque and ListaAsistArticulo against a small catalogue written for each test:
 * which blocks a list reads and how an article is picked by width and opening. xUnit builds a new
 * instance per test, so each test gets its own temporary folder and file, deleted again in
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using AsistElemBajoEscalera.Classes;
using KD.SDK;
using Xunit;

namespace AsistElemBajoEscalera.Tests.Plugin
{
    [Collection("Catalogo")]
    public class ListaAsistBloqueTests : IDisposable
    {
        private readonly string _Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        private readonly Appli _Appli = new Appli();
        private readonly string _Fichero;

        public ListaAsistBloqueTests()
        {
            _Fichero = Path.Combine(_Temp, "AELETEST.txt");
            // A block line's leading number is its section (0 CASCO, 1 the 004 doors, 2 the 005
            // door), and an article line's is its block counted over all blocks: PL40I and PL60D
            // go to PTALISA, PC80D to PTACRIS, PCOR90 to PTACOR.
            File.WriteAllLines(_Fichero, new[]
            {
                "PASSWORD=", "MM=1",
                "[SECTION]",
                "0\t001\t>VESTIDORES-PUERTAS ABATIBLES\t1",
                "0\t004\tPUERTAS ABATIBLES\t2",
                "0\t005\tPUERTAS CORREDERAS\t1",
                "[Block]",
                "0\tCASCO\t@VAR(\"Caida Derecha\"=0)\tVESTIDOR INTERIOR\t1",
                "1\tPTALISA\t&PUERTA\tPUERTA LISA\t2",
                "1\tPTACRIS\t&PUERTA\tPUERTA CRISTAL\t1",
                "2\tPTACOR\t&CORREDERA\tPUERTA CORREDERA\t1",
                "[TABLE_ARTICLE]",
                "0\tVESTIDOR INTERIOR 900\t\t900\t600\t2000",
                "1\tPL40I\tI\t400\t19\t2000",
                "1\tPL60D\tD\t600\t19\t2000",
                "2\tPC80D\tD\t800\t19\t2000",
                "3\tPCOR90\t\t900\t20\t2100",
            });
            // FileLoad must succeed before any list reads the catalogue.
            Assert.True(_Appli.Catalog.FileLoad(_Fichero, ""));
        }

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        [Fact]
        public void ListaPuertas_LeeLosBloquesDeLaSeccionConSusArticulos()
        {
            // This overload yields the 004 blocks; the one taking TipoTirada and "005" yields
            // PTACOR.
            ListaAsistBloque abatibles = new ListaAsistBloque(_Appli, 1, _Fichero, "", "AELETEST", "", false);
            ListaAsistBloque correderas = new ListaAsistBloque(_Appli, 1, AsistEnum.TipoTirada.Vertical, _Fichero, "", "AELETEST", "005");

            Assert.Equal(new[] { "PTALISA", "PTACRIS" }, abatibles.Select(x => x.Codigo));
            Assert.Equal("PUERTA LISA", abatibles[0].ToString());
            Assert.Equal(new[] { "PL40I", "PL60D" }, abatibles[0].ListaArticulos.Select(x => x.Referencia));
            Assert.Equal("600", abatibles[0].ListaArticulos[1].Anchura);
            Assert.Equal("PCOR90", correderas.Single().ListaArticulos.Single().Referencia);
            // Width stays a string, while height is read as an int from the last column.
            Assert.Equal(2100, correderas[0].ListaArticulos[0].AlturaInt);
        }

        [Fact]
        public void ArticuloPorAnchuraApertura_EligeLaAperturaYLaAnchuraMasCercana()
        {
            ListaAsistArticulo articulos = new ListaAsistBloque(_Appli, 1, _Fichero, "", "AELETEST", "", false)[0].ListaArticulos;

            // Opening comes first: 400 with D gives PL60D, the only D. With no opening the nearer
            // width wins: 450 is 50 from 400 and 150 from 600, and 550 is the reverse.
            Assert.Equal("PL60D", articulos.ArticuloPorAnchuraApertura(400, "D").Referencia);
            Assert.Equal("PL40I", articulos.ArticuloPorAnchuraApertura(450, "").Referencia);
            Assert.Equal("PL60D", articulos.ArticuloPorAnchuraApertura(550, "").Referencia);
            Assert.Null(new ListaAsistBloque(_Appli, 1, _Fichero, "", "AELETEST", "", false)[1].ListaArticulos.ArticuloPorAnchuraApertura(800, "I"));
        }
    }
}
