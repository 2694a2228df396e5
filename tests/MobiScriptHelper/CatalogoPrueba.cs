using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KD.SDK;
using Xunit;

// libgdiplus no admite fuentes desde varios hilos a la vez: las colecciones de pruebas se ejecutan una a una.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    /// <summary>
    /// Escribe un catálogo pequeño en el formato del stand-in y lo carga en la sesión.
    /// </summary>
    public abstract class CatalogoPrueba : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty folder;
        /// Dispose deletes it with everything in it.
        /// </summary>
        protected readonly string _Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        protected string Carga(params string[] lineas)
        {
            string fichero = Path.Combine(_Temp, "Prueba.cat");
            File.WriteAllText(fichero, "PASSWORD=\nMM=1\n" + string.Join("\n", lineas) + "\n");
            // The catalog is loaded into the session the whole process shares, so any later Appli
            // sees it; this is why these test classes share the "Catalogo" collection.
            Assert.True(new Appli().Catalog.FileLoad(fichero, ""));
            return fichero;
        }

        /// <summary>
        /// Las líneas de una tabla del catálogo cargado, en orden.
        /// </summary>
        protected static IEnumerable<string> Lineas(CatalogEnum.TableId tabla)
        {
            Catalog catalog = new Appli().Catalog;
            return Enumerable.Range(0, catalog.TableGetLinesNb(tabla, -1)).Select(x => catalog.TableGetLine(tabla, -1, x)).ToList();
        }
    }
}
