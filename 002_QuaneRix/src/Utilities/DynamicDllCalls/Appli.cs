/*
 * Wraps a library loaded at run time through DynamicDLLCall. It exposes a Scene wrapper that is
 * built on first access and then cached, plus one session call. The Scene property first loads the
 * scene type from the plugin's KDDll folder. If that load reports failure or throws
 * FileLoadException, it loads from the program folder instead. Each Scene gets this object as its
 * parent, so it can read the scene object back through it.
 */
namespace QuaneRix.Utilities.DynamicDllCalls
{
    public class Appli : DynamicDLLCall
    {
        Scene _Scene = null;
        public Appli(string dllFile,
                    string type = "",
                    object[] creationParameters = null,
                    bool instance = false)
            : base(dllFile,
                  type,
                  creationParameters, 
                  instance) { }
        public Scene Scene
        {
            get
            {
                if (_Scene == null)
                {
                    try
                    {
                        _Scene = new Scene(System.IO.Path.Combine(Application.Environment.PluginLocation, "KDDll", "kd.sdk.dll"),
                                                        "KD.SDK.Scene", null, true,this);
                        //Si falla la inicialización al haber cambios en el sdk de KD ( kd.sdk )
                        // probamos con la del directorio del programa, si falla, el error es total
                        if (!_Scene.OKProcess)
                        {
                            // Location is joined to the file name by plain concatenation, so it
                            // must end with a directory separator. Whatever this second attempt
                            // yields is cached, even if its OKProcess is also false.
                            _Scene = new Scene(Application.Environment.Location + "kd.sdk.dll",
                                                        "KD.SDK.Scene", null, true, this);
                        }
                    }
                    catch (System.IO.FileLoadException)
                    {
                        // Only FileLoadException leads to this retry. Other exceptions, and any
                        // thrown by the retry itself, reach the caller of the getter.
                        _Scene = new Scene(Application.Environment.Location + "kd.sdk.dll",
                                                        "KD.SDK.Scene", null, true, this);
                    }
                }
                return _Scene;
            }
        }

        public int StartSessionFromCallParams(int iCallParamsBlock)
        {
            int idSession = -1;
            try
            {
                idSession = CallFunction<int>("StartSessionFromCallParams", new object[] { iCallParamsBlock }, true);
            }
            catch
            {
                // Every exception from the call becomes -1, so callers see one failure value
                // whatever the cause.
                idSession = -1;
            }
            return idSession;
        }
    }
}
