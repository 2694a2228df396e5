/*
 * Holds the 3D shape primitives of one catalog row as a list of Primitiva3D items, each created
 * with this table as its parent. Items arrive either by reading the catalog through Carga, or
 * through the Add overloads, which build a new Primitiva3D from field values. AddWrite also writes
 * the new item back into the catalog, and Save persists the catalog to FicheroCatalogo. The
 * base-catalog counts are filled by InicializaValoresBase or set from outside.
 */
using System.Collections.Generic;
using System.Linq;

using KD.SDK;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaPrimitivas3D : List<Primitiva3D>
    {
        private Catalog _Catalog;
        private string _FicheroCatalogo;
        private string _ClaveCatalogo;
        /// <summary>
        /// Both counts stay 0 until InicializaValoresBase or the property setters change them.
        /// </summary>
        private int _NEntidades3DBase = 0;
        private int _NTexturasBase = 0;
        private string _FicheroCatalogoBase;
        public Catalog CurrentCatalog
        {
            get
            {
                return _Catalog;
            }
        }
        public string FicheroCatalogo
        {
            get
            {
                return _FicheroCatalogo;
            }
        }
        public string ClaveCatalogo
        {
            get
            {
                return _ClaveCatalogo;
            }
        }
        public int NEntidades3DBase { get => _NEntidades3DBase; set => _NEntidades3DBase = value; }
        public int NTexturasBase { get => _NTexturasBase; set => _NTexturasBase = value; }
        public string FicheroCatalogoBase
        {
            get
            {
                return _FicheroCatalogoBase;
            }
        }

        /// <summary>
        /// With this constructor, FicheroCatalogo and ClaveCatalogo stay null, so Save passes a
        /// null file name to FileSave.
        /// </summary>
        public TablaPrimitivas3D(Catalog catalog)
        {
            _Catalog = catalog;
        }
        public TablaPrimitivas3D(Catalog catalog, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }
        public void Carga(int rank)
        {
            int nLines = _Catalog.TableGetLinesNb(CatalogEnum.TableId.eTable3DShapePrimitives, rank);
            for (int lnRank = 0; lnRank < nLines; lnRank++)
            {
                Primitiva3D item = new Primitiva3D(this);
                item.Read(rank, lnRank);
                this.Add(item);
            }
        }
        /// <summary>
        /// Makes sure a catalog is loaded, then records the base file name the catalog reports.
        /// Only when that name is non-empty does it count the 3D shape lines at rank 0; the texture
        /// count at rank 0 is taken in either case. The counts come from the catalog as it is
        /// loaded at that moment, and the file is then loaded again whatever the earlier IsLoaded
        /// check found.
        /// </summary>
        private void InicializaValoresBase(string ficheroCatalogo)
        {
            if (!_Catalog.IsLoaded())
                _Catalog.FileLoad(ficheroCatalogo, "");
            _FicheroCatalogoBase = _Catalog.GetInfo(CatalogEnum.InfoId.eInfoLoadedBase);
            if (!string.IsNullOrEmpty(_FicheroCatalogoBase))
            {
                _NEntidades3DBase = _Catalog.TableGetLinesNb(CatalogEnum.TableId.eTable3DShapes, 0);
            }
            _NTexturasBase = _Catalog.TableGetLinesNb(CatalogEnum.TableId.eTableTextures, 0);
            _Catalog.FileLoad(ficheroCatalogo, "");
        }
        public bool Save()
        {
            return _Catalog.FileSave(_FicheroCatalogo);
        }
        /// <summary>
        /// The fields are copied into a new Primitiva3D owned by this table, so the instance passed
        /// in is not itself stored in the list.
        /// </summary>
        public void AddPrimitiva(Primitiva3D primitiva)
        {
            this.Add(primitiva.Codigo, primitiva.Entidad3D, primitiva.TipoColor, primitiva.Textura, primitiva.Intensidad, primitiva.Sin, primitiva.Texturizado, primitiva.Sentido, primitiva.SentidoTransmitido, primitiva.AbiertoCerrado, primitiva.Detalle, primitiva.No, primitiva.ListaEntidades, primitiva.Entidad2D, primitiva.TablaPuntosMedidas);
        }
        public void AddWrite(string codigo,
                    string entidad3D,
                    string tipoColor,
                    string textura,
                    int intensidad,
                    int sin,
                    int texturizado,
                    string sentido,
                    string sentidoTransmitido,
                    string abiertoCerrado,
                    int detalle,
                    int no,
                    string listaEntidades,
                    string entidad2D,
                    string tablaMedidas,
                    int rank,
                    int line)
        {
            // The item is appended first and then the last item is written at the given rank and
            // line, so the write uses the freshly built object that has this table as its parent.
            this.Add(codigo, entidad3D, tipoColor, textura, intensidad, sin, texturizado, sentido, sentidoTransmitido, abiertoCerrado, detalle, no, listaEntidades, entidad2D, tablaMedidas);
            Primitiva3D last = this.Last();
            if(last != null)
            {
                last.Write(rank, line);
            }
        }

        public void Add(string codigo,
                        string entidad3D,
                        string tipoColor,
                        string textura,
                        string intensidad,
                        string sin,
                        string texturizado,
                        string sentido,
                        string sentidoTransmitido,
                        string abiertoCerrado,
                        string detalle,
                        string no,
                        string listaEntidades,
                        string entidad2D,
                        string tablaMedidas)
        {
            // Numeric text that fails to parse becomes 0 rather than an error: "7" gives 7, while
            // "", null or "7a" all give 0.
            int iIntensidad;
            int.TryParse(intensidad, out iIntensidad);
            int iSin;
            int.TryParse(sin, out iSin);
            int iTexturizado;
            int.TryParse(texturizado, out iTexturizado);
            int iDetalle;
            int.TryParse(detalle, out iDetalle);
            int iNo;
            int.TryParse(no, out iNo);
            this.Add(codigo, entidad3D, tipoColor, textura, iIntensidad, iSin, iTexturizado, sentido, sentidoTransmitido, abiertoCerrado, iDetalle, iNo, listaEntidades, entidad2D, tablaMedidas);
        }

        public void Add(string codigo,
                        string entidad3D,
                        string tipoColor,
                        string textura,
                        int intensidad,
                        int sin,
                        int texturizado,
                        string sentido,
                        string sentidoTransmitido,
                        string abiertoCerrado,
                        int detalle,
                        int no,
                        string listaEntidades,
                        string entidad2D,
                        string tablaMedidas)
        {
            // The new item receives this table as its parent before it is appended to the end of
            // the list.
            Primitiva3D primitiva = new Primitiva3D(codigo,
                    entidad3D,
                    tipoColor,
                    textura,
                    intensidad,
                    sin,
                    texturizado,
                    sentido,
                    sentidoTransmitido,
                    abiertoCerrado,
                    detalle,
                    no,
                    listaEntidades,
                    entidad2D,
                    tablaMedidas,
                    this);
            this.Add(primitiva);
        }
    }
}
