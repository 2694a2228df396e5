using System;
using System.IO;
using System.Reflection;

namespace QuaneRix.Application
{
    public static class FileExtensions
    {
        /// <summary>
        /// Equivalente a File.ReadAllLines que además comprueba si existe el fichero en una ruta
        /// alternativa en los archivos del usuario actual. Utilizado en escenarios donde el programa se ha instalado
        /// en Program Files y no se tiene permisos para escribir en el directorio Public Documents
        /// </summary>
        /// <param name="filePath">Ruta del fichero origen</param>
        /// <returns>Array de string con las lineas leidas</returns>
        public static string[] ReadAllLinesExt(string filePath)
        {
            // When the per-user copy exists it is read instead of filePath. So once a write has
            // fallen back there, later reads keep returning that copy. Outside Program Files both
            // paths are the same.
            string alternativeFile = GetSaveFilePath(filePath);

            return File.Exists(alternativeFile) ?
                            File.ReadAllLines(alternativeFile) :
                            File.ReadAllLines(filePath);
        }

        public static void WriteAllLinesExt(string filePath, string[] data)
        {
            try
            {
                File.WriteAllLines(filePath, data);
            }
            catch (UnauthorizedAccessException)
            {
                // Only an access denial moves the write to the per-user path. Every other
                // exception propagates unchanged.
                string alternativeFile = GetSaveFilePath(filePath);
                File.WriteAllLines(alternativeFile, data);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public static void FileCopyExt(string fileOrig, string fileCopy, bool overwrite = false)
        {
            // Unlike WriteAllLinesExt, the copy never tries fileCopy first. Under Program Files it
            // always goes to the per-user path.
            string alternativeFile = GetSaveFilePath(fileCopy);
            File.Copy(fileOrig, alternativeFile, overwrite);
        }

        /// <summary>
        /// Devuelve la ruta del directorio indicado o, si el programa está instalado en Program Files,
        /// una ruta alternativa en los archivos del usuario actual, que se crea si no existe
        /// </summary>
        /// <param name="directoryPath">Ruta absoluta del directorio para crear</param>
        /// <returns>Path del directorio (ruta alternativa si el programa está en Program Files)</returns>
        public static string CreateDirectoryExt(string directoryPath)
        {
            // Directory creation only happens inside GetSaveFilePath's Program Files branch.
            // Otherwise the path is returned without creating anything.
            return GetSaveDirectoryPath(directoryPath);
        }

        public static string GetSaveDirectoryPath(string directoryPath)
        {
            // A placeholder file name lets the directory be mapped through GetSaveFilePath. Only
            // its parent directory is returned.
            string fakeFile = "anyfile.ani";
            FileInfo fileInfo = null;
            // The trailing backslash keeps the last segment as a directory. For example, "C:\Data"
            // becomes "C:\Data\anyfile.ani", whose Directory is "C:\Data".
            directoryPath = directoryPath.EndsWith("\\") ? directoryPath : directoryPath + "\\";
            fakeFile = directoryPath + fakeFile;
            fakeFile = GetSaveFilePath(fakeFile);
            fileInfo = new FileInfo(fakeFile);

            return fileInfo.Directory.FullName;
        }

        private static string GetSaveFilePath(string filePath)
        {
            string alternativeFile = filePath;
            if (Environment.IsInstalledInProgramFiles())
            {
                string newPath = filePath;
                // The drive root is stripped so the rest of the path can be rebuilt under
                // ApplicationData. For example, "C:\Data\cfg.txt" becomes "Data\cfg.txt", then
                // "Data\", then "<ApplicationData>\Data\cfg.txt".
                newPath = filePath.Replace(System.IO.Path.GetPathRoot(filePath), "");
                FileInfo fileInfo = new FileInfo(filePath);
                string localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                newPath = newPath.Replace(fileInfo.Name, "");
                // The pieces are joined by concatenation before Path.Combine, so the separator
                // must already be there.
                localAppData = localAppData.EndsWith("\\") ? localAppData : localAppData + "\\";
                alternativeFile = Path.Combine(localAppData + newPath, fileInfo.Name);
                fileInfo = new FileInfo(alternativeFile);
                // The directory is created here so that callers can write to the returned path
                // straight away.
                if (!fileInfo.Directory.Exists)
                {
                    fileInfo.Directory.Create();
                }
            }

            return alternativeFile;
        }
        /// <summary>
        /// Comprueba si existe un método con un nombre dado en un tipo objetivo,
        /// sea público o no, de instancia o estático.
        /// Ej. typeof(object).MethodExists("ToString");
        /// </summary>
        public static bool MethodExists(this Type tipo, string nombreMetodo)
        {
            if (tipo == null) return false;

            // If several overloads share the name, GetMethod throws AmbiguousMatchException
            // instead of returning a result.
            MethodInfo metodo = tipo.GetMethod(nombreMetodo, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            return metodo != null;
        }
    }
}
