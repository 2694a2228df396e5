/*
 * Holds one 2D element from the catalog's ELEMENTS table: a reference text, an integer width and
 * an integer depth. Each instance takes its catalog, catalog file and key from the
 * TablaEntidades2D passed in, and Read fills all three fields.
 */
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class Entidad2D : MobiScriptTableItem
    {
        string _Referencia;
        int _Ancho;
        int _Profundidad;

        public string Referencia
        {
            get => _Referencia;
            set => _Referencia = value;
        }

        public int Ancho
        {
            get => _Ancho;
            set => _Ancho = value;
        }

        public int Profundidad
        {
            get => _Profundidad;
            set => _Profundidad = value;
        }

        public Entidad2D(TablaEntidades2D parent) : base(CatalogEnum.TableId.ELEMENTS, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
        }

        /// <summary>
        /// Reads columns 0, 1 and 2 of the same rank and line in that order. The default values are
        /// passed unchanged to the base readers.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Referencia = ReadReferencia(rank, line);
            _Ancho = ReadAncho(rank, line);
            _Profundidad = ReadProfundidad(rank, line);
        }
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public int ReadAncho(int rank, int line)
        {
            return ReadColumnInt(rank, line, 1);
        }

        public int ReadProfundidad(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);
        }
    }
}
