/*
 * Loads an assembly from an absolute DLL path and uses reflection to create objects of one of its
 * types, call its methods and read or write its properties by name. The constructor loads the
 * assembly and, when given a type name, resolves _Type and can create a shared _Instance that
 * later calls reuse. A type name passed to CallMethod or CallFunction replaces _Type for all later
 * calls. Every method except the two InstantiateObject overloads first checks OKProcess, and does
 * nothing or returns a default value when the path is missing or relative.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;

namespace QuaneRix.Utilities
{
    public class DynamicDLLCall
    {
        private string _TypeName;

        private Type _Type = null;
        private Assembly _Assembly = null;
        private Object _Instance = null;

        #region properties
        private string _DllFile;
        /// <summary>
        /// Recomputed from _DllFile on each read, so it also reflects the path rewritten by the
        /// constructor's fallback. Assembly.LoadFile needs an absolute path, hence the rooted-path
        /// test.
        /// </summary>
        public bool OKProcess { get { return File.Exists(_DllFile) && Path.IsPathRooted(_DllFile); } }

        #endregion

        /// <summary>
        /// Nothing is loaded when OKProcess is false, which leaves _Assembly and _Type null. An
        /// object is created at once when creationParameters is non-null or instance is true, and
        /// it is kept in _Instance.
        /// </summary>
        public DynamicDLLCall(string dllFile, string type = "", object[] creationParameters = null, bool instance = false)
        {
            this._DllFile = dllFile;
            if ( OKProcess && !string.IsNullOrEmpty(this._DllFile))
            {
                try
                {
                    this._Assembly = Assembly.LoadFile(this._DllFile);
                    _TypeName = type;
                }
                catch
                {
                    //Caso kd.sdk
                    if (_DllFile.Contains(Path.Combine("Plugins", "KDDll", "kd.sdk.dll")))
                    {
                        // When loading the plugin copy of this DLL fails, the path is cut at the
                        // first separator followed by Plugins and the DLL name is appended. For
                        // example, C:\App\Plugins\KDDll\kd.sdk.dll becomes C:\App\kd.sdk.dll. Any
                        // other load failure is rethrown.
                        int i = _DllFile.IndexOf(Path.DirectorySeparatorChar + "Plugins");
                        _DllFile = _DllFile.Substring(0, i);
                        _DllFile += Path.DirectorySeparatorChar + "kd.sdk.dll";
                        this._Assembly = Assembly.LoadFile(this._DllFile);
                        _TypeName = type;
                    }
                    else
                        throw;
                }

                if (!string.IsNullOrEmpty(_TypeName))
            {
                this._Type = this._Assembly.GetType(_TypeName);
                if (creationParameters != null | instance) this._Instance = InstantiateObject(creationParameters);
            }
            }
        }


        /// <summary>
        /// Uses the public parameterless constructor of _Type and casts the result to T; it needs
        /// _Type resolved and does not store the object in _Instance.
        /// </summary>
        public T InstantiateObject<T>()
        {                        
            return (T)this._Assembly.CreateInstance(this._Type.FullName);
        }


        /// <summary>
        /// Returns null when no type is resolved. Without parameters the type needs a public
        /// parameterless constructor; with parameters, Activator picks the constructor that matches
        /// their runtime types.
        /// </summary>
        public Object InstantiateObject(object[] parameters = null)
        {
            Object instance = null;
            if (this._Type != null)
            {
                if (parameters == null)
                    instance= this._Assembly.CreateInstance(this._Type.FullName);  
                else
                    instance=   Activator.CreateInstance(this._Type, parameters);

                if (instance == null)
                {
                    if (parameters != null)
                        instance = Activator.CreateInstance(this._Type, parameters);
                }
            }

            return instance;
        }


        /// <summary>
        /// Invokes a public method by name and discards any return value. With instance false the
        /// call is static; with instance true a new object is created for this call alone, so
        /// _Instance is not used.
        /// </summary>
        public void CallMethod(string method, object[] parameters,  bool instance = false, string type="")
        {
            if (OKProcess)
            {
              if (!string.IsNullOrEmpty(type)) this._Type = this._Assembly.GetType(type);
              

              if (this._Type != null)
              {

                  MethodInfo myMethodInfo = this._Type.GetMethod(method);
                  myMethodInfo.Invoke(instance == false? null : this._Assembly.CreateInstance(this._Type.FullName) , parameters);
              }
            }
        }


        /// <summary>
        /// Returns the method's result cast to T. With instance true the target is obj when given,
        /// otherwise the shared _Instance; with instance false the call is static.
        /// </summary>
        public T CallFunction<T>(string method, object[] parameters, bool instance=false, string type = "", object obj = null)
        {
            if (OKProcess)
            {
                if (!string.IsNullOrEmpty(type)) this._Type = this._Assembly.GetType(type);

                T res;
                MethodInfo myMethodInfo = this._Type.GetMethod(method);
                if (obj != null)
                    res = (T)myMethodInfo.Invoke(instance == false ? null : obj, parameters);
                else
                    res = (T)myMethodInfo.Invoke(instance == false ? null : this._Instance, parameters);
                return res;
            }
            else
                return default(T);
        }

        public Object GetPropValue(string propName, object obj, object[] index = null)
        {
            if (OKProcess)
            {
                // Searches static, instance and inherited public properties. The getter decides
                // whether the property is static, and a static property is read with a null
                // target.
                PropertyInfo pInfo = this._Type.GetProperty(propName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);  // no si New, Overrides

                if (!pInfo.GetGetMethod().IsStatic)
                {
                    // Only a non-indexed read falls back to the shared _Instance, creating it when
                    // first needed; an indexed read uses obj exactly as passed.
                    if (index == null)
                    {
                        if (obj == null)
                        {
                            if (_Instance == null)
                                _Instance = InstantiateObject();
                            obj = _Instance;
                        }
                        return pInfo.GetValue(obj, null);
                    }
                    else
                        return pInfo.GetValue(obj, index);
                }
                else
                    return pInfo.GetValue(null, null);
            }
            else
                return null;
        }


        public void SetPropValue(object value, string propName, object obj, object[] index = null)
        {
            if (OKProcess)
            {
                // Here the fallback to _Instance applies to indexed and non-indexed writes alike.
                PropertyInfo pInfo = this._Type.GetProperty(propName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                if (!pInfo.GetGetMethod().IsStatic)
                {
                    if (obj == null)
                    {
                        if (_Instance == null)
                            _Instance = InstantiateObject();
                        obj = _Instance;
                    }
                    if (index == null)
                        pInfo.SetValue(obj, value, null);
                    else
                        pInfo.SetValue(obj, value, index);
                }
                else
                    pInfo.SetValue(null, value, null);
            }
        }

    }

}
