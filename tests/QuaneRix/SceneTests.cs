using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaneRix;
using QuaneRix.Utilities;
using Xunit;
using Escena = QuaneRix.Scene;

namespace AsistElemBajoEscalera.Tests.QuaneRix
{
    public class SceneTests : IDisposable
    {
        private readonly string _Temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_Temp, true);
        }

        private string Escribir(string headings = "<Heading Name=\"Cocina\" TopicCode=\"0\"><Model Code=\"M1\" Name=\"Lisa\"/>"
                + "<CatalogFileName>NORTE.CAT</CatalogFileName><CatalogCode>NOR</CatalogCode><Detail Type=\"26\" Title=\"Frentes\"><Code>BL</Code><Name>Blanco</Name></Detail>"
                + "<Items><Item Reference=\"B60\"><ItemId>10</ItemId><SupplierId>S1</SupplierId><CatalogCode>NOR</CatalogCode>"
                + "<FirstObjectDesciption>Bajo 60 & 2 cajones</FirstObjectDesciption><Quantity>2</Quantity><Dx>600</Dx>"
                + "<SellPrice Type=\"Gross\" WithTax=\"0\">100.5</SellPrice><Detail Type=\"3\" Title=\"Cascos\"><Code>GR</Code><Name>Gris</Name></Detail>"
                + "<SubItems><SubItem Reference=\"TIR\"><Quantity>1</Quantity><Model Code=\"M2\"/></SubItem></SubItems></Item></Items></Heading>")
        {
            string setup = Path.Combine(_Temp, "Setup.xml");
            string suppliers = Path.Combine(_Temp, "Suppliers.xml");
            string scene = Path.Combine(_Temp, "Scene.xml");
            File.WriteAllText(setup,
                "<Setup><Sites><Site Code=\"A1\" Identifier=\"1\"><Company>Cocinas Sur</Company>"
                + "<Address><City>Sevilla</City></Address>"
                + "<DeliveryAddress><Name>Muelle</Name><Address><Address1>Nave 3</Address1></Address></DeliveryAddress></Site></Sites>"
                + "<Users><User Identifier=\"V7\"><Name>Ruiz</Name><FirstName>Eva</FirstName><SiteCode>A1</SiteCode>"
                + "<Address><City>Cadiz</City></Address></User></Users></Setup>");
            File.WriteAllText(suppliers,
                "<Suppliers><Supplier Code=\"P1\" Identifier=\"S1\"><Name>Muebles Norte</Name><City>Bilbao</City>"
                + "<Catalogs><Catalog><Name>NORTE.CAT</Name></Catalog></Catalogs></Supplier></Suppliers>");
            File.WriteAllText(scene,
                "<Scene Name=\"Obra/1\"><SetupFullFileName>" + setup + "</SetupFullFileName>"
                + "<SuppliersFullFileName>" + suppliers + "</SuppliersFullFileName><SellerId>V7</SellerId>"
                + "<CustomerCompany>Casa Lopez</CustomerCompany><CustomerCity>Malaga</CustomerCity>"
                + "<DeliveryName>Obra</DeliveryName><DeliveryAddress1>Calle Luna 2</DeliveryAddress1>"
                + "<DeliveryZipCode>29001</DeliveryZipCode><DeliveryCity>Malaga</DeliveryCity>"
                + "<Headings>" + headings + "</Headings></Scene>");
            return scene;
        }

        [Fact]
        public void Scene_FromXmlExport_ReadsCustomerSellerSiteSupplierHeadingsItemsAndFinishes()
        {
            using (Escena escena = new Escena(Escena.MODO_XML, Escribir()))
            {
                Assert.Equal("Obra-1", escena.Nombre);
                Assert.Equal("Casa Lopez", escena.Cliente.Empresa);
                Assert.Equal("Malaga", escena.Cliente.Ciudad);
                Assert.Equal("Calle Luna 2", escena.Cliente.DireccionEntrega.Direccion1);
                Assert.Equal("29001", escena.Cliente.DireccionEntrega.CodigoPostal);
                Assert.Equal("Eva", escena.Vendedor.Nombre);
                Assert.Equal("Cadiz", escena.Vendedor.Direccion.Ciudad);
                Assert.Equal("Cocinas Sur", escena.Almacen.Empresa);
                Assert.Equal("Nave 3", escena.Almacen.DireccionEntrega.Direccion1);
                Assert.Equal("Muebles Norte", escena.ProveedorGeneral.Nombre);
                Assert.Equal("Bilbao", escena.ProveedorGeneral.Direccion.Ciudad);
                Assert.Equal(new[] { "NORTE.CAT" }, escena.ProveedorGeneral.Catalogos);
                Assert.Equal("M1", escena.Headings.Single().Modelo.Codigo);
                Assert.Equal("Blanco", escena.Frente.Nombre);

                var articulo = escena.Articulos.Single();
                Assert.Equal("B60", articulo.Referencia);
                Assert.Equal("Bajo 60 & 2 cajones", articulo.FirstObjectDesciption);
                Assert.Equal(2, articulo.Cantidad);
                Assert.Equal(600, articulo.Ancho);
                Assert.Equal(100.5, articulo.PrecioVentaSinIva);
                Assert.Equal("NORTE.CAT", articulo.CatalogFileName);
                Assert.Equal("Gris", articulo.Acabados.Single().Nombre);
                Assert.Equal("TIR", articulo.SubItems.Single().Referencia);
                Assert.True(articulo.SubItems.Single().ModeloDistintoDelPadre);
            }
        }

        [Fact]
        public void Scene_FromXmlExportWithoutHeadings_LoadsEmpty()
        {
            using (Escena escena = new Escena(Escena.MODO_XML, Escribir("")))
            {
                Assert.Empty(escena.Articulos);
            }
        }

        [Fact]
        public void Scene_SupplierQueriesAndUngroupedFurniture_LeaveTheLoadedArticlesAsTheyAre()
        {
            using (Escena escena = new Escena(Escena.MODO_XML, Escribir()))
            {
                Assert.Empty(escena.ArticulosPorProveedor("S2"));
                Assert.Empty(escena.ArticulosPorProveedorYPorTopic("S1", Escena.TOPIC_ACCESORIOS));
                Assert.Empty(escena.ArticulosPorProveedorYPorTopic("S2", Escena.TOPIC_COCINA));
                Assert.Equal(new[] { 1.0, 1.0 }, escena.MueblesSinAgrupar.Select(x => x.Cantidad));
                Assert.Equal(2, escena.MueblesSinAgrupar.Count);
                Assert.Equal(2, escena.Articulos.Single().Cantidad);
            }
        }

        [Fact]
        public void Item_UngroupCloneAndDescription_KeepLostQuantityModelParentsAndFinishes()
        {
            Item mueble = new Item { Cantidad = 3, Descripcion = "Bajo 60", Ancho = 600, CatalogFileName = "NORTE.CAT" };
            mueble.Modelo.Codigo = "M1";
            Item tirador = new Item(mueble) { Referencia = "TIR" };
            tirador.Acabados.Add(new FinishModel { Titulo = "Tirador", Nombre = "Inox", Codigo = "IX" });
            mueble.SubItems.Add(tirador);

            Assert.EndsWith("Tirador : Inox (IX)", tirador.Descripcion);
            Assert.Equal("Bajo 60", mueble.DescripcionSimple);
            List<Item> piezas = mueble.ItemUngroup;
            Assert.Equal(3, piezas.Count);
            Assert.Equal(1, mueble.Cantidad);
            Assert.Equal(3, mueble.CantidadPerdida);
            Assert.Equal("M1", piezas[2].Modelo.Codigo);
            Assert.Equal("NORTE.CAT", piezas[2].CatalogFileName);
            Assert.Same(piezas[2], piezas[2].SubItems.Single().Parent);
        }

        [Fact]
        public void ListsHandedOut_AreKeptWhenTheirOwnerIsCollected()
        {
            var listas = Listas(Escribir());
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Assert.Single(listas.Item1);
            Assert.Single(listas.Item2);
            Assert.Single(listas.Item3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<List<Heading>, List<Item>, List<string>> Listas(string escena)
        {
            return Tuple.Create(new SceneXmlHelper(escena).Headings, new Escena(Escena.MODO_XML, escena).Articulos,
                new Supplier { Catalogos = new List<string> { "NORTE.CAT" } }.Catalogos);
        }
    }
}
