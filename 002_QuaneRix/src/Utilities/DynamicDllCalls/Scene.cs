/*
 * Wraps the library's scene type and resolves an object's parent id. ObjectGetParentId needs the
 * parent Appli: it reads that Appli's Scene property value and passes it as the target object of
 * the call. It returns -1 if the call throws.
 */
namespace QuaneRix.Utilities.DynamicDllCalls
{
    public class Scene : DynamicDLLCall
    {
        Appli _appli = null;
        public Scene(string dllFile,
                    string type = "",
                    object[] creationParameters = null,
                    bool instance=false,
                    Appli parent=null)
            : base(dllFile,
                  type = "",
                  creationParameters,
                  instance) { _appli = parent; }
        public int ObjectGetParentId(int idObject)
        {
            // This runs outside the try, so a null parent or a failing property read throws
            // instead of returning -1.
            object apiParent=_appli.GetPropValue("Scene", null);
            int id = -1;
            try
            {
                id = CallFunction<int>("ObjectGetParentId", new object[] { idObject },  true, "KD.SDK.Scene", apiParent);
            }
            catch
            {
                id = -1;
            }
            return id;
        }

    }
}
