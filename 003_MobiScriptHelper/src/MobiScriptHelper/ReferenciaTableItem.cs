/*
 * Reads one line of the catalog's FIRSTDREF table into a reference (column 0), a direction (column
 * 1) and the whole line as a list of strings. The line can be given by rank and line number, or
 * found by the reference name with ReadByName. The owning TablaPrecios supplies the catalog, file
 * and key that are passed to the base class.
 */
using MelbeRo;
using KD.SDK;
using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{
    public class ReferenciaTableItem : MobiScriptTableItem
    {
        #region Campos
        private string _Referencia;
        private string _Sentido;
        private List<string> _Referencias;
        private TablaPrecios _Parent;
        #endregion Campos

        #region Constructores
        public ReferenciaTableItem(TablaPrecios parent)
            : base(CatalogEnum.TableId.FIRSTDREF, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }
        /// <summary>
        /// Stores only the reference and direction; Referencias stays null until Read fills it.
        /// </summary>
        public ReferenciaTableItem(string referencia, string sentido, string precio, TablaPrecios parent)
            : base(CatalogEnum.TableId.FIRSTDREF, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Referencia = referencia;
            _Sentido = sentido;
        }
        #endregion Constructores

        #region Propiedades
        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public string Sentido
        {
            get { return _Sentido; }
            set { _Sentido = value; }
        }

        public List<string> Referencias
        {
            get { return _Referencias; }
            set { _Referencias = value; }
        }
        #endregion Propiedades

        #region Métodos

        /// <summary>
        /// Finds the line by the reference name with the base LineRank, then reads that line with
        /// rank -1.
        /// </summary>
        public void ReadByName(string referencia)
        {
            int line = LineRank(referencia, -1, 0, true, false);
            Read(-1, line, false);
        }

        /// <summary>
        /// All three values come from the same rank and line; Referencias comes from the base
        /// ReadLine rather than from a single column.
        /// </summary>
        public void Read(int rank = -1, int line = -2, bool loadPrices = false)
        {
            _Referencia = ReadReferencia(rank, line);
            _Sentido = ReadSentido(rank, line);
            _Referencias = ReadLine(rank, line);
        }

        #region Implementaciones (API)S
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public string ReadSentido(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }
        #endregion Implementaciones (API)

        #endregion Métodos
    }
}
