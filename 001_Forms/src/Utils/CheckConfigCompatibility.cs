using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using System.Xml.Serialization;

namespace AsistElemBajoEscalera.Utils
{
    /// <summary>
    /// Check the compatibility of the catalog.
    /// </summary>
    public static class CheckConfigCompatibility
    {
        /// <summary>
        /// Check if the catalog is compatible with it.
        /// </summary>
        /// <param name="value">Catalog name</param>
        /// <returns>Catalog is compatible or not</returns>
        public static Boolean CheckConfigCatalog(String value)
        {
            return CheckConfig(0, value);
        }
        /// <summary>
        /// Check if the cascos series is the correct one.
        /// </summary>
        /// <param name="value">Series</param>
        /// <returns>Series is compatible</returns>
        public static Boolean CheckConfigCascos(String value)
        {
            return CheckConfig(1, value);
        }
        /// <summary>
        /// Check if the estante series is the correct one.
        /// </summary>
        /// <param name="value">Series</param>
        /// <returns>Series is compatible</returns>
        public static Boolean CheckConfigEstantes(String value)
        {
            return CheckConfig(2, value);
        }
        /// <summary>
        /// Check if the remate series is the correct one.
        /// </summary>
        /// <param name="value">Series</param>
        /// <returns>Series is compatible</returns>
        public static Boolean CheckConfigRemates(String value)
        {
            return CheckConfig(3, value);
        }
        /// <summary>
        /// Check if the assistant element series is the correct one.
        /// </summary>
        /// <param name="value">Series</param>
        /// <returns>Series is compatible</returns>
        public static Boolean CheckConfigElemAsistente(String value)
        {
            return CheckConfig(4, value);
        }
        /// <summary>
        /// Check if the corredera series is the correct one.
        /// </summary>
        /// <param name="value">Series</param>
        public static Boolean CheckConfigCorrederas(String value)
        {
            return CheckConfig(5, value);
        }
        /// <summary>
        /// typeConfig must be 0 to 5. Any other value leaves config null, and the Contains call
        /// then throws NullReferenceException.
        /// </summary>
        private static Boolean CheckConfig(int typeConfig, String value)
        {
            Boolean correct = false;
            List<String> config = null;
            switch (typeConfig)
            {
                case 0://catalog
                    config = Utils.Config.TypeConfigCatalog;
                    break;
                case 1://cascos
                    config = Utils.Config.TipeConfigCascos;
                    break;
                case 2://estantes
                    config = Utils.Config.TypeConfigEstantes;
                    break;
                case 3://remates
                    config = Utils.Config.TypeConfigRemates;
                    break;
                case 4://elems asistentes
                    config = Utils.Config.TypeConfigElemAsistente;
                    break;                
                case 5://correderas
                    config = Utils.Config.TypeConfigCorrederas;
                    break;
            }
            // An exact match comes first. Otherwise a value containing any entry matches, for
            // example "ABC_v2" against the entry "ABC". A null value throws if there is no exact
            // match.
            correct = config.Contains(value);
            if (!correct)
            {
                foreach (String catKde in config)
                {
                    correct = value.Contains(catKde);
                    if (correct)
                        break;
                }
            }
            return correct;
        }
    }
    /// <summary>
    /// Exceptions for better detection with placing the doors.
    /// </summary>
    public class ColocacionPuertaException : Exception
    {
        /// <summary>
        /// Width carried with the error. Only the (int, String) constructor sets it, and otherwise
        /// it stays 0.
        /// </summary>
        public int Anchura { get; set; }

        public ColocacionPuertaException() { }
        public ColocacionPuertaException(String message) : base(message) { }
        public ColocacionPuertaException(String message, Exception inner) : base(message, inner) { }
        public ColocacionPuertaException(int anchura, String message) : base(message) { Anchura = anchura; }
    }
}
