// Example host standing in for KitchenDraw (which can't be had): it does the host's part with the plug-in
// AsistElemBajoEscalera.dll on the stand-in for KitchenDraw's SDK (stubs/KD.SDK), and no more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KD.SDK;

namespace KitchenDrawHost
{
    /// <summary>
    /// Anfitrión de ejemplo en lugar de KitchenDraw: KitchenDrawHost.exe &lt;catálogo&gt; &lt;referencia&gt;
    /// [nº de elemento de menú | método del plug-in [INFO=valor ...]].
    /// </summary>
    public static class Program
    {
        #region Constantes

        private const string DLL_PLUGIN = "AsistElemBajoEscalera.dll";
        private const string CLASE_PLUGIN = "Plugin";

        #endregion

        #region Campos

        private static Dictionary<string, object> _Plugins;

        #endregion

        #region Arranque

        /// <summary>
        /// Arranca la sesión, coloca el artículo, abre su menú contextual y llama al elemento elegido (el primero si no se da otro)
        /// o al método del plug-in dado, tras poner en el objeto las informaciones que le siguen.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            int elegido = 1;
            // A third argument that parses as an integer picks the menu item. Any other third
            // argument is a method name; TryParse has then zeroed elegido, which is not used.
            // Without a third argument elegido stays 1.
            string metodo = args.Length > 2 && !int.TryParse(args[2], out elegido) ? args[2] : null;
            // Checked after args[2] is read; the Length > 2 guard keeps that read in range.
            if (args.Length < 2)
            {
                Console.WriteLine("Uso: KitchenDrawHost.exe <catálogo> <referencia> [nº de elemento de menú | método [INFO=valor ...]]");
                return 1;
            }
            _Plugins = new Dictionary<string, object>();

            // 1. Sesión con el catálogo y arranque del plug-in
            Appli appli = new Appli();
            if (!appli.Catalog.FileLoad(args[0], string.Empty))
            {
                Console.WriteLine("No se puede cargar el catálogo " + args[0]);
                return 1;
            }
            int bloque = Sesion.CrearBloqueParametros(-1);
            // Both start events receive the same block.
            Llamar(DLL_PLUGIN, CLASE_PLUGIN, "OnAppStartBefore", bloque);
            Llamar(DLL_PLUGIN, CLASE_PLUGIN, "OnAppStartAfter", bloque);

            // 2. Colocación del artículo, que pasa a ser el objeto activo
            Llamar(DLL_PLUGIN, CLASE_PLUGIN, "OnObjectPlaceBefore", Sesion.CrearBloqueParametros(-1));
            int id = appli.Scene.EditPlaceObject(appli.Catalog.GetInfo(CatalogEnum.InfoId.FILEPATH), args[1], 0, 0, 0, 0, 0, 0, 0, 0, 0, false, false, false);
            // An id below 0 means the reference is not in the loaded catalog.
            if (id < 0)
            {
                Console.WriteLine("El artículo " + args[1] + " no está en el catálogo");
                return 1;
            }
            bloque = Sesion.CrearBloqueParametros(id);
            // The session starts from the object's block before OnObjectPlaceAfter, so the placed
            // object is the active one.
            appli.StartSessionFromCallParams(bloque);
            Llamar(DLL_PLUGIN, CLASE_PLUGIN, "OnObjectPlaceAfter", bloque);

            // 3. Menú contextual del objeto y llamada al elemento elegido
            bloque = Sesion.CrearBloqueParametros(id);
            appli.StartSessionFromCallParams(bloque);
            Sesion.ElementosMenu.Clear();
            Llamar(DLL_PLUGIN, CLASE_PLUGIN, "OnObjectContextualMenuBefore", bloque);
            Console.WriteLine("Menú contextual:");
            for (int i = 0; i < Sesion.ElementosMenu.Count; i++)
            {
                ElementoMenuContextual elemento = Sesion.ElementosMenu[i];
                Console.WriteLine("  {0}. {1}  ({2} {3}.{4})", i + 1, elemento.Texto, elemento.Dll, elemento.Clase, elemento.Metodo);
            }
            if (metodo != null)
            {
                // Como el diálogo de atributos de KitchenDraw: las informaciones dadas, y después el método
                for (int i = 3; i < args.Length; i++)
                {
                    // Split at the first "=" only, so a value may itself contain "=".
                    // Enum.TryParse is case-sensitive here, so the name must match a
                    // SceneEnum.ObjectInfo member exactly; numeric strings are accepted too.
                    string[] info = args[i].Split(new[] { '=' }, 2);
                    SceneEnum.ObjectInfo clave;
                    if (info.Length < 2 || !Enum.TryParse(info[0], out clave))
                    {
                        Console.WriteLine("Información no válida: " + args[i] + " (se espera INFO=valor)");
                        return 1;
                    }
                    appli.Scene.ObjectSetInfo(id, info[1], clave);
                }
                Llamar(DLL_PLUGIN, CLASE_PLUGIN, metodo, bloque);
            }
            else if (elegido >= 1 && elegido <= Sesion.ElementosMenu.Count)
            {
                // Menu numbers start at 1; a number outside the list calls nothing.
                ElementoMenuContextual elemento = Sesion.ElementosMenu[elegido - 1];
                Llamar(elemento.Dll, elemento.Clase, elemento.Metodo, bloque);
            }

            // 4. Bucle de mensajes mientras haya ventanas del plug-in abiertas; después, la escena
            while (Application.OpenForms.Count > 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            ImprimirEscena(appli.Scene);
            return 0;
        }

        #endregion

        #region Plug-in

        /// <summary>
        /// Llama a un método del plug-in con el bloque de parámetros, como KitchenDraw: por dll, clase y método
        /// (la clase en el espacio de nombres de la dll; una instancia por clase).
        /// </summary>
        private static bool Llamar(string dll, string clase, string metodo, int bloque)
        {
            // One instance per dll and class pair, created on the first call and reused. The type
            // name is the dll file name without extension, a dot, and the class.
            string clave = dll + "|" + clase;
            object plugin;
            if (!_Plugins.TryGetValue(clave, out plugin))
            {
                // Loading and creating happen outside the try, so a missing dll or type throws out
                // of Llamar.
                Assembly ensamblado = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll));
                plugin = Activator.CreateInstance(ensamblado.GetType(Path.GetFileNameWithoutExtension(dll) + "." + clase, true));
                _Plugins[clave] = plugin;
            }
            try
            {
                // Only public methods are found. The method must take one int and return bool, or
                // Invoke or the cast throws out of Llamar.
                MethodInfo llamada = plugin.GetType().GetMethod(metodo);
                if (llamada == null)
                {
                    Console.WriteLine("{0}.{1}: el plug-in no tiene ese método", clase, metodo);
                    return false;
                }
                bool resultado = (bool)llamada.Invoke(plugin, new object[] { bloque });
                Console.WriteLine("{0}.{1}({2}) = {3}", clase, metodo, bloque, resultado);
                return resultado;
            }
            catch (TargetInvocationException ex)
            {
                // Exceptions from inside the plug-in method arrive wrapped; the inner one is
                // printed and false returned.
                Console.WriteLine("{0}.{1}({2}): {3}", clase, metodo, bloque, ex.InnerException);
                return false;
            }
        }

        #endregion

        #region Escena

        /// <summary>
        /// Muestra la escena en lugar de la vista 3D: id, referencia, medidas, script, ocultación e informaciones con nombre.
        /// </summary>
        private static void ImprimirEscena(Scene escena)
        {
            Console.WriteLine("Escena:");
            for (int i = 0; i < escena.SceneGetObjectsNb(); i++)
            {
                int id = escena.SceneGetObjectId(i);
                int padre = escena.ObjectGetParentId(id);
                // A parent id above 0 marks the object as a child.
                Console.WriteLine("  [{0}] {1}{2}  {3} x {4} x {5}  oculto={6}", id,
                    escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_REF), padre > 0 ? " (hijo de " + padre + ")" : string.Empty,
                    escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_SIZEX), escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_SIZEY),
                    escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_SIZEZ), escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_HIDDEN) == "1" ? 1 : 0);
                Console.WriteLine("      script: " + escena.ObjectGetScript(id));
                Console.WriteLine("      descripción: " + escena.ObjectGetInfo(id, SceneEnum.ObjectInfo.OI_NAME_FORMULA));
                Console.WriteLine("      acabados: " + escena.ObjectGetFinishesConfig(id));
                foreach (KeyValuePair<string, string> info in Sesion.InformacionesConNombre(id))
                {
                    Console.WriteLine("      {0} = {1}", info.Key, info.Value);
                }
            }
        }

        #endregion
    }
}
