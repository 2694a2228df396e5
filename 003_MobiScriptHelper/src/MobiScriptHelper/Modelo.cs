/*
 * Maps one row of the catalog's model table to an object with seven fields in columns 0 to 6, and
 * writes those fields back. Each Modelo belongs to a TablaModelos, which supplies the catalog,
 * file and key. The parent also holds a Rank that WriteByCodigo updates, and the loaded finishes
 * that AcabadosModelo filters by this model's code. Reading a row, or building from values, also
 * fills Entidades2D from the element lines of the block found by the model's reference, so
 * Referencia must be set before CargaEntidades runs. Saving the file is left to TablaModelos.Save.
 */
using KD.SDK;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{
    public class Modelo : MobiScriptTableItem
    {
        private TablaModelos _Parent;
        private string _Codigo;
        private int _Grupo;
        private string _Referencia;

        private string _Script;

        private string _Descripcion;
        private int _Nb;

        private string _UseModelPrices;

        /// <summary>
        /// Created empty in both constructors with the parent's application, file and key; only
        /// CargaEntidades adds to it here.
        /// </summary>
        private TablaEntidades2D _Entidades2D;

        /// <summary>
        /// Finishes whose ModeloCodigo equals this model's code, taken from the parent's loaded
        /// finish table, so the list is empty unless that table was filled, for example by
        /// TablaModelos.Carga(true); a new list is built on each get.
        /// </summary>
        public List<ModeloAcabado> AcabadosModelo
        {
            get
            {
                // Only a rank of 0 or more lets the lookup reach the parent; any negative rank
                // returns an empty list.
                int rank = CurrentCatalog.TableGetLineRankFromCode(IdTabla, 0, -1, _Codigo, false);

                if (rank >= 0)
                {
                    return _Parent.AcabadosModelo(_Codigo);
                }
                else
                {
                    return new List<ModeloAcabado>();
                }
            }
        }


        /// <summary>
        /// Inicicaliza sólo los atributos del objeto, pero no los lee del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public Modelo(TablaModelos parent) : base(CatalogEnum.TableId.MODELES, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            // Entities stay empty until Read or CargaEntidades is called.
            _Entidades2D = new TablaEntidades2D(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);
        }

        /// <summary>
        /// Inicicaliza los atributos del objeto con los valores indicados y carga sus entidades del catálogo. 
        /// </summary>
        /// <param name="parent"></param>
        public Modelo(string codigo, int grupo, string referencia, string script, string descripcion, int nb, string useModelPrices, TablaModelos parent) : base(CatalogEnum.TableId.MODELES, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            _Codigo = codigo;
            _Grupo = grupo;
            _Referencia = referencia;
            _Script = script;
            _Descripcion = descripcion;
            _Nb = nb;
            _UseModelPrices = useModelPrices;

            _Entidades2D = new TablaEntidades2D(parent.CurrentAppli, parent.FicheroCatalogo, parent.ClaveCatalogo);

            // Runs last, after _Referencia is set, because the element lookup uses Referencia.
            CargaEntidades();
        }

        public string Codigo { get { return _Codigo; } set { _Codigo = value; } }
        public int Grupo { get { return _Grupo; } set { _Grupo = value; } }
        public string Referencia { get { return _Referencia; } set { _Referencia = value; } }
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
        public string Script { get { return _Script; } set { _Script = value; } }
        public int Nb { get { return _Nb; } set { _Nb = value; } }
        public string UseModelPrices { get { return _UseModelPrices; } set { _UseModelPrices = value; } }
        public TablaEntidades2D Entidades2D { get => _Entidades2D; set => _Entidades2D = value; }

        /// <summary>
        /// Finds the element block named by Referencia and adds one Entidad2D per line in it, each
        /// reading its own data at (block, line index). Nothing is removed first, so each call adds
        /// those lines again.
        /// </summary>
        public void CargaEntidades()
        {

            int rank = _Parent.CurrentCatalog.TableGetLineRankFromName(CatalogEnum.TableId.ELEMENTS, -1, 0, Referencia, false);

            // The line count is asked of the catalog again on every pass of the loop.
            for (int i = 0; i < _Parent.CurrentCatalog.TableGetLinesNb(CatalogEnum.TableId.ELEMENTS, rank); i++)
            {
                Entidad2D nuevaEntidad = new Entidad2D(_Entidades2D);

                nuevaEntidad.Read(rank, i);
                _Entidades2D.Add(nuevaEntidad);
            }
        }


        /// <summary>
        /// Fills every field from columns 0 to 6 of the given row, passing rank and line unchanged
        /// to each reader, then reloads the entities; Referencia is read before CargaEntidades
        /// needs it.
        /// </summary>
        public void Read(int rank = -1, int line = -2)
        {
            _Codigo = ReadCodigo(rank, line);
            _Grupo = ReadGrupo(rank, line);
            _Referencia = ReadReferencia(rank, line);
            _Script = ReadScript(rank, line);
            _Descripcion = ReadDescripcion(rank, line);
            _Nb = ReadNBloques(rank, line);
            _UseModelPrices = ReadUseModelPrices(rank, line);

            CargaEntidades();
        }

        public string ReadCodigo(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }
        public int ReadGrupo(int rank, int line)
        {
            return ReadColumnInt(rank, line, 1);
        }
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 2);
        }
        public string ReadScript(int rank, int line)
        {
            return ReadColumnString(rank, line, 3);
        }
        public string ReadDescripcion(int rank, int line)
        {
            return ReadColumnString(rank, line, 4);
        }
        public int ReadNBloques(int rank, int line)
        {
            return ReadColumnInt(rank, line, 5);
        }
        public string ReadUseModelPrices(int rank, int line)
        {
            return ReadColumnString(rank, line, 6);
        }

        /// <summary>
        /// Escribe el modelo dentro de la tabla activa, buscándolo mediante la referencia, donde lo encuentra, lo sustituye y sino, lo añade al final
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool WriteByReferencia(int rank, int line)
        {
            // LineRank's result decides the row: when it is 0 or less, column 2 of that row is
            // compared with Referencia and, if it differs, a line is inserted at (rank, line) and
            // that row is used instead; a positive result is written to directly.
            int r = LineRank(Referencia, rank, line, true, false);
            if (r <= 0)
            {
                // Comprueba si existe otro modelo con la misma referencia
                string referencia = ReadColumnString(rank, r, 2);
                if (referencia != Referencia)
                    r = InsertLine(rank, line);
            }

            // All seven columns then go to row r.
            return Write(rank, r);
        }

        /// <summary>
        /// Escribe el modelo dentro de la tabla activa, buscándolo mediante el código, donde lo encuentra, lo sustituye y sino, lo añade al final
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool WriteByCodigo(int rank, int line)
        {
            // Same scheme as WriteByReferencia but keyed on the code in column 0; the row found is
            // stored in the parent's Rank, shared by the whole table, and an inserted row is also
            // copied into this item's Rank.
            _Parent.Rank = LineRank(_Codigo, rank, line, false, false);

            if (_Parent.Rank <= 0)
            {
                string codigo = ReadColumnString(rank, _Parent.Rank, 0);
                if (codigo != _Codigo)
                {
                    _Parent.Rank = InsertLine(rank, line);
                    Rank = _Parent.Rank;
                }
            }

            return Write(rank, _Parent.Rank);
        }

        public bool Write(int rank, int line)
        {
            // The && chain stops at the first column write that returns false; for example a
            // failed WriteReferencia leaves columns 3 to 6 unwritten and the method returns false.
            return WriteCodigo(rank, line) && WriteGrupo(rank, line) && WriteReferencia(rank, line) && WriteScript(rank, line) && WriteDescripcion(rank, line) && WriteNBloques(rank, line) && WriteUseModelPrices(rank, line);
        }

        public bool WriteCodigo(int rank, int line) { return WriteCodigo(_Codigo, rank, line); }
        public bool WriteGrupo(int rank, int line) { return WriteGrupo(_Grupo, rank, line); }
        public bool WriteReferencia(int rank, int line) { return WriteReferencia(_Referencia, rank, line); }
        public bool WriteScript(int rank, int line) { return WriteScript(_Script, rank, line); }
        public bool WriteDescripcion(int rank, int line) { return WriteDescripcion(_Descripcion, rank, line); }
        public bool WriteNBloques(int rank, int line) { return WriteNBloques(_Nb, rank, line); }
        public bool WriteUseModelPrices(int rank, int line) { return WriteUseModelPrices(_UseModelPrices, rank, line); }


        /// <summary>
        /// These column indexes must stay in step with the Read methods: 0 code, 1 group, 2
        /// reference, 3 script, 4 description, 5 Nb, 6 UseModelPrices.
        /// </summary>
        public bool WriteCodigo(string value, int rank, int line) { return WriteColumn(value, rank, line, 0, false, false); }
        public bool WriteGrupo(int value, int rank, int line) { return WriteColumnInt(value, rank, line, 1); }
        public bool WriteReferencia(string value, int rank, int line) { return WriteColumn(value, rank, line, 2, false, false); }
        public bool WriteScript(string value, int rank, int line) { return WriteColumn(value, rank, line, 3, false, false); }
        public bool WriteDescripcion(string value, int rank, int line) { return WriteColumn(value, rank, line, 4, false, false); }
        public bool WriteNBloques(int value, int rank, int line) { return WriteColumnInt(value, rank, line, 5); }
        public bool WriteUseModelPrices(string value, int rank, int line) { return WriteColumn(value, rank, line, 6, false, false); }

        public int DeleteByCode()
        {
            return DeleteLineByCode(_Codigo, false);
        }
        public int Delete(int rank = -1, int line = -1)
        {
            return DeleteLine(rank, line);
        }

        /// <summary>
        /// The text form of a model is its reference, not its code.
        /// </summary>
        public override string ToString()
        {
            return _Referencia;
        }

    }

}
