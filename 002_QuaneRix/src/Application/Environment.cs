/*
 * Resolves folder paths for the running program. Static properties build the executable folder and
 * its Plugins, KDDll and lang subfolders, each ending in a directory separator. Instance
 * properties read catalog folders from an INI file that the constructor loads. CatalogsDir prefers
 * the Remote catalog folder when a probe file can be written there, and otherwise falls back to
 * the VelleRel one. IsInstalledInProgramFiles compares the executable path with the Program Files
 * locations reported by the system.
 */
using System;
using System.Windows.Forms;
using System.IO;
using QuaneRix.Utilities;

namespace QuaneRix.Application
{
    public class Environment
    {
        /// <summary>
        /// Loaded once by the constructor from a path under Location. The catalog properties read
        /// sections from it and return an empty string if a lookup throws.
        /// </summary>
        private IniData _SpaceIni;

        #region Propiedades
        public string CatalogsDir
        {
            get
            {
                try
                {
                    string catalogsNetDir = CatalogsNetDir;
                    try
                    {
                        // Write access is tested by actually creating and then deleting test.txt.
                        // An exception from either step, such as an unreachable share, selects the
                        // local folder instead.
                        System.IO.File.WriteAllText(catalogsNetDir + Path.DirectorySeparatorChar + "test.txt", "test");
                        System.IO.File.Delete(catalogsNetDir + Path.DirectorySeparatorChar + "test.txt");

                        return catalogsNetDir;
                    }
                    catch
                    {
                        return CatalogsLocalDir;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public string CatalogsLocalDir
        {
            get
            {
                try
                {
                    // A trailing separator is appended so callers can concatenate file names
                    // directly; for example, a value C:\Cat yields C:\Cat\.
                    return _SpaceIni["VelleRel"]["CatalogsDir"] + Path.DirectorySeparatorChar;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public string CatalogsNetDir
        {
            get
            {
                try
                {
                    return _SpaceIni["Remote"]["CatalogsDir"] + Path.DirectorySeparatorChar;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public static string Location
        {
            get
            {
                return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + Path.DirectorySeparatorChar;
            }
        }

        public static string PluginLocation
        {
            get
            {
                return Path.Combine(Location, "Plugins") + Path.DirectorySeparatorChar;
            }
        }

        public static string KDDllLocation
        {
            get
            {
                return Path.Combine(PluginLocation, "KDDll") + Path.DirectorySeparatorChar;
            }
        }

        public static string LangLocation
        {
            get
            {
                return Path.Combine(PluginLocation, "lang") + Path.DirectorySeparatorChar;
            }
        }

        #endregion

        #region Constructores
        public Environment()
        {
            _Ctor("Space.ini");
        }

        public Environment(string rutaSpaceIni)
        {
            _Ctor(rutaSpaceIni);
        }

        private void _Ctor(string rutaSpaceIni)
        {
            // Location already ends with a separator, so the argument is taken relative to the
            // executable folder; for example, Space.ini becomes <exe folder>\Space.ini.
            _SpaceIni = new IniData(Location + rutaSpaceIni);
        }
        #endregion

        public static bool IsInstalledInProgramFiles()
        {
            string appPath = System.Windows.Forms.Application.ExecutablePath;
            // Both sides of each comparison are lower-cased and stripped of a trailing separator,
            // so the prefix test ignores case. For example, C:\Program Files (x86)\App\app.exe
            // matches c:\program files (x86).
            string appLower = appPath.ToLowerInvariant().TrimEnd(System.IO.Path.DirectorySeparatorChar);

            // 32-bit apps en 64-bit: ProgramW6432 apunta a la ruta real de 64-bit
            string programW6432 = System.Environment.GetEnvironmentVariable("ProgramW6432");
            string programW6432Lower = programW6432?.ToLowerInvariant().TrimEnd(System.IO.Path.DirectorySeparatorChar);

            // "Program Files (x86)" en el proceso de 32-bit apunta a la carpeta 32-bit
            string progFilesX86 = System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            // When ProgramFiles(x86) is not defined, the ProgramFiles folder is used in its place,
            // so the second and third tests then check the same folder.
            if (string.IsNullOrEmpty(progFilesX86))
            {
                progFilesX86 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            }
            string progFilesX86Lower = progFilesX86?.ToLowerInvariant().TrimEnd(System.IO.Path.DirectorySeparatorChar);

            string progFiles64 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            string progFiles64Lower = progFiles64?.ToLowerInvariant().TrimEnd(System.IO.Path.DirectorySeparatorChar);

            // Verificar si la app está en Program Files (incluyendo Program Files (x86))
            if ((programW6432Lower != null && appLower.StartsWith(programW6432Lower)) ||
                (!string.IsNullOrEmpty(progFilesX86Lower) && appLower.StartsWith(progFilesX86Lower)) ||
                (!string.IsNullOrEmpty(progFiles64Lower) && appLower.StartsWith(progFiles64Lower)))
            {
                return true;
            }

            return false;
        }
    }
}
