/*
 * Groups string extension methods for culture-aware number text, code trimming, XML serialisation,
 * detecting a file's text encoding and ending processes by name. The number helpers take the
 * current culture's decimal and group separators. Encoding detection has two routes: GetEncoding
 * lets StreamReader look for a byte order mark, while GetTypeEncoding reads the whole file and
 * checks the marks and UTF-8 byte patterns itself through GetType and IsUTF8Bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Data;

namespace QuaneRix.Utilities
{
    public static class Extensions
    {
        #region Ficheros

        /// <summary>
        /// With decimal , and group . as the culture separators, 1,234.56 loses its , and has its .
        /// turned into , giving 1234,56, and 1234.56 also gives 1234,56. When the group separator
        /// comes first, as in 1.234,56, the text is returned unchanged. A separator at index 0
        /// counts as not found.
        /// </summary>
        public static string cambiarPuntoDecimal(this string strModifica)
        {

            string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string miles = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

            string valor = "";

            int pointPos = strModifica.IndexOf(point);
            int milesPos = strModifica.IndexOf(miles);


            if (pointPos > 0 && milesPos > 0)
            {
                if (milesPos > pointPos)
                {
                    //Tiene decimales y miles
                    valor = strModifica.Replace(point, "");
                    //no esperaria miles sin posicion de miles
                    valor = valor.Replace(miles, point);
                }
                else
                {
                    //No sigue el formato ya que
                    valor = strModifica;
                }
            }
            else
                if (milesPos > 0)
            {
                valor = strModifica.Replace(point, "");
                //no esperaria miles sin posicion de miles
                valor = valor.Replace(miles, point);
            }
            else
            {
                valor = strModifica;
            }
                

            return valor;

        }


        /// <summary>
        /// Turns every . into the culture's decimal separator, then rebuilds the text from right to
        /// left, putting a group separator before every third character of the integer part. With
        /// decimal , and group ., 1234567.89 gives 1.234.567,89. No separator follows a lone
        /// leading minus, so -123 stays -123, and a separator left at the very start, as for 123,
        /// is stripped.
        /// </summary>
        public static string cultureNumberFormat(this string strModifica)
        {
            string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string miles = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

            string valor = "";

            valor = strModifica.Replace(".", point);


            bool dMon = false;
            string strRev = "";
            int ctMil = 0;
            for (int i = valor.Length - 1; i >= 0; i--)
            {
                if (!dMon)
                {
                    //Monetario
                    if (valor.Contains(point))
                    {
                        strRev = valor[i].ToString() + strRev;
                        // Until the rightmost decimal separator is reached, the decimal part is
                        // copied unchanged; grouping starts after that.
                        if (valor[i].ToString() == point) dMon = true;
                    }
                    else dMon = true;
                    //Continuar con el formateo
                }
                if (dMon)
                {
                    if (valor[i].ToString() != point)
                    {
                        strRev = valor[i].ToString() + strRev;
                        ctMil++;
                        if (ctMil == 3)
                        {
                            if (!string.IsNullOrEmpty(miles) && valor.Substring(0, i) != "-")
                            {
                                strRev = miles + strRev;
                            }
                            ctMil = 0;
                        }
                    }
                }

            }

            if (strRev.StartsWith(miles)) {
                strRev = strRev.Substring(1);
            }

            valor = strRev;
           
            return valor;
        }


       

        /// <summary>
        /// Keeps the text before the first occurrence of patron. Because empty pieces are dropped,
        /// a code that starts with patron keeps the piece after it: with patron -, ABC-01 gives ABC
        /// but -01 gives 01.
        /// </summary>
        public static string formatearCodigoArticulo(this string code, string patron)
        {            
            if (code.Contains(patron))
            {
                string[] cod = code.Split(new string[] { patron },  StringSplitOptions.RemoveEmptyEntries);
                code = cod[0];

            }
            return code;
        }

          /// <summary>
        /// Metodo para generar un fichero XML a partir de un objeto de cualquier tipo.
        /// </summary>
        public static void SerializeObject<T>(this string path, T obj, Encoding enc = null)
        
        {
            // Serialises with the object's runtime type, not T, and writes indented XML to the
            // path, creating or overwriting the file; without enc the system default encoding is
            // used.
            Encoding codPag = enc == null? Encoding.Default : enc;

            XmlSerializer xSel = new XmlSerializer(obj.GetType());            
            using (XmlTextWriter xTw = new XmlTextWriter(path, codPag))
            {
                xTw.Formatting = Formatting.Indented;
                xSel.Serialize(xTw, obj);
            }
        }

        public static Encoding GetEncoding(this string filename)
        {
            Encoding encoding = null;
            if (!string.IsNullOrEmpty(filename))
            {
                if (File.Exists(filename))
                {
                    // Reading one character makes CurrentEncoding reflect a byte order mark when
                    // there is one; otherwise it stays ISO-8859-1, which is also the result for an
                    // empty file. A missing file or an empty name gives Encoding.Default.
                    using (StreamReader sr = new StreamReader(filename, Encoding.GetEncoding("ISO-8859-1"), true))
                    {
                        if (sr.Peek() >= 0)
                            sr.Read();
                        encoding = sr.CurrentEncoding;
                    }
                }
            }
            return encoding ?? Encoding.Default;
        }

        public static Encoding GetTypeEncoding(this string fileName)
        {
            FileStream fStream = (new System.IO.FileStream(fileName, System.IO.FileMode.Open,
                                                      System.IO.FileAccess.Read));
            Encoding encoding = GetType(fStream);
            fStream.Close();
            return encoding;
        }



        ///Matar los procesos cuyo nombre empieza por la aplicacion
        /// indicada (por defecto Acrobat Reader)
        /// <returns></returns>
        public static bool KillProcessByFileOpen(this string filePath, string exeApp = "")
        {
            bool ret = true;
            string processParent = "AcroRd32";
            if (!string.IsNullOrEmpty(exeApp)) processParent = exeApp;

            // Matches processes whose names start with the prefix, case-sensitively. The method
            // returns false when none matches or when any Kill throws; processes killed before the
            // failure stay killed.
            List<Process> lstProcess = Process.GetProcesses().Where(p => p.ProcessName.StartsWith(processParent)).ToList();

            try
            {
                if (lstProcess.Count > 0)
                {
                    for (int i = 0; i < lstProcess.Count; i++)
                    {
                        Process prcss = lstProcess[i];
                        prcss.Kill();
                    }
                }
                else
                {
                    ret = false;
                }


            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Funciones auxiliares para sacar el tipo de fichero
        /// </summary>
        private static Encoding GetType(FileStream fs)
        {

            byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
            byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
            byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF }; //With BOM
            Encoding reVal = Encoding.Default;

            BinaryReader r = new BinaryReader(fs, Encoding.Default);
            int.TryParse(fs.Length.ToString(), out int len);
            byte[] bData = r.ReadBytes(len);
            // Plain ASCII passes IsUTF8Bytes, so such a file reports UTF8. Otherwise the FE FF and
            // FF FE marks select big-endian and little-endian UTF-16, and anything else keeps
            // Encoding.Default.
            if (IsUTF8Bytes(bData) || bData[0] == 0xef && bData[1] == 0xbb && bData[2] == 0xbf)
            {
                reVal = Encoding.UTF8;
            }
            else if (bData[0] == 0xfe && bData[1] == 0xff)
            {
                reVal = Encoding.BigEndianUnicode;
            }
            else if (bData[0] == 0xff && bData[1] == 0xfe)
            {

                reVal = Encoding.Unicode;
            }
            r.Close();

            return reVal;
        }




        /// <summary>
        /// charByteCounter holds the bytes still owed by the current character. A lead byte's count
        /// equals its leading 1 bits: 0xC3 gives 2, so one byte of the form 10xxxxxx must follow.
        /// The check fails on a lead byte with one leading 1 or more than six, and on a sequence
        /// cut off at the end.
        /// </summary>
        private static bool IsUTF8Bytes(byte[] data)
        {
            int charByteCounter = 1;  //计算当前正分析的字符应还有的字节数
            byte curByte; //当前分析的字节.
            for (int i = 0; i < data.Length; i++)
            {
                curByte = data[i];
                if (charByteCounter == 1)
                {
                    if (curByte >= 0x80)
                    {
                        //判断当前
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X  
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    charByteCounter--;
                }
            }
            if (charByteCounter > 1)
            {
                return false;
            }
            return true;
        }

        public static string ArrobaClean(this string strClean)
        {
            //elimina el arroba de un indet de proveedor
            if (strClean.StartsWith("@ ")) strClean = strClean.Substring(2);
            if (strClean.StartsWith("@")) strClean = strClean.Substring(1);

            return strClean;

        }

        /// <summary>
        /// Cuts at the first _ unless there is none or the text starts with it, in which case : is
        /// used instead: AB_12 gives AB, _AB:1 gives _AB, and AB:1_ gives AB:1.
        /// </summary>
        public static string FinishCodeClean(this string strClean)
        {
            string sep = "_";
            if (!strClean.Contains(sep) || strClean.StartsWith(sep))
            {
                sep = ":";
            }
            if (strClean.Contains(sep))
            {
                strClean=strClean.Substring(0, strClean.IndexOf(sep));
            }

            return strClean;

        }

        #endregion

    }


}
