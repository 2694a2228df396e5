/*
 * Holds the FamiliaAcabado rows of one tipo de acabado together with the catalog context
 * (application, catalog, file name and key) that each new item reads through its reference to this
 * list. CargaAcabados appends nBloques items read from consecutive lines. NFamiliasTiposAcabado
 * reports the line count of the FamiliaTiposAcabado table, or 0 when no application was supplied.
 */
using System.Collections.Generic;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaFamiliaAcabados : List<FamiliaAcabado>
    {
        private int _Rank;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        Appli _Appli;
        Catalog _Catalog;

        public int Rank
        {
            get => _Rank;
            set => _Rank = value;
        }

        public string FicheroCatalogo
        {
            get => _FicheroCatalogo;
            set => _FicheroCatalogo = value;
        }

        public string ClaveCatalogo
        {
            get => _ClaveCatalogo;
            set => _ClaveCatalogo = value;
        }

        /// <summary>
        /// With this constructor the application and catalog stay null, so NFamiliasTiposAcabado
        /// returns 0 and CurrentCatalog is null.
        /// </summary>
        public TablaFamiliaAcabados()
        {

        }

        public TablaFamiliaAcabados(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = appli.Catalog;
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }

        public KD.SDK.Appli CurrentAppli => _Appli;

        public KD.SDK.Catalog CurrentCatalog => _Catalog;

        /// <summary>
        /// obtiene el numero de lineas de la tabla de FamiliaTiposAcabado
        /// </summary>
        public int NFamiliasTiposAcabado
        {
            get
            {
                int result = 0;
                if (_Appli != null)
                    result = _Appli.Catalog.TableGetLinesNb(CatalogEnum.TableId.FamiliaTiposAcabado, -1);

                return result;
            }
        }

        public void CargaAcabados(int rank = -1, int line = -2, int nBloques = 0)
        {
            

            for (int i = 0; i < nBloques; i++)
            {
                FamiliaAcabado acabado = new FamiliaAcabado(this);

                if (rank <= 0)
                    rank = -1;
                if (line <= 0)
                    line = 0;

                acabado.Read(rank, line + i);
                Add(acabado);
            }


        }

        public FamiliaAcabado NewFamiliaAcabado()
        {
            return new FamiliaAcabado(this);
        }
    }
}
