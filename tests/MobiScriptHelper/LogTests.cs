/*
 * Checks that Log creates missing folders for its file, and that separate Log instances on the
 * same path append rather than overwrite.
 */
using System;
using System.IO;
using MelbeRo.Utils;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    public class LogTests : IDisposable
    {
        private readonly string _Temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        [Fact]
        public void EscribirEnLog_CreatesFolderAndAppendsLines()
        {
            // Neither the temp folder nor its logs subfolder exists yet, so the first write must
            // create both.
            string fichero = Path.Combine(_Temp, "logs", "plugin.log");

            new Log(fichero).EscribirEnLog("uno");
            new Log(fichero).EscribirEnLog("dos");

            string[] lineas = File.ReadAllLines(fichero);
            Assert.Equal(2, lineas.Length);
            Assert.EndsWith(" --> uno", lineas[0]);
            Assert.EndsWith(" --> dos", lineas[1]);
        }
    }
}
