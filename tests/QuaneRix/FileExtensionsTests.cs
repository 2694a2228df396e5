using System;
using System.IO;
using QuaneRix.Application;
using Xunit;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class FileExtensionsTests : IDisposable
    {
        private readonly string _Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        [Fact]
        public void WriteReadCopy_RoundTrip()
        {
            string origen = Path.Combine(_Temp, "a.txt");
            string copia = Path.Combine(_Temp, "b.txt");
            string[] lineas = { "uno", "dos" };

            FileExtensions.WriteAllLinesExt(origen, lineas);
            Assert.Equal(lineas, FileExtensions.ReadAllLinesExt(origen));

            FileExtensions.FileCopyExt(origen, copia);
            Assert.Equal(lineas, File.ReadAllLines(copia));
        }
    }
}
