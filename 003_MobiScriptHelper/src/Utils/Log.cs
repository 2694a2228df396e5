/*
 * Writes log lines to a text file. Construction creates the file and its folder when missing, or
 * reads the existing lines into memory. Each EscribirEnLog call adds the line to that list and
 * appends " - date --> text" plus a newline to the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using System.IO;

namespace MelbeRo.Utils
{
	public class Log
	{
		public const int SIMPLE_FORMAT = 0;
		private const string SIMPLE_FORMAT_TEXT = " - {0} --> {1}{2}";
		private string _Fichero;
		private List<string> _LineasLog = new List<string>();
		
		public Log(string fichero)
		{
			_Fichero = fichero;
			
			FileInfo fi = new FileInfo(fichero);
			
			if(!string.IsNullOrEmpty(_Fichero))
			{
				if(!fi.Exists)
				{
					if(!Directory.Exists(fi.DirectoryName))
						Directory.CreateDirectory(fi.DirectoryName);
					
					// Disposing the stream returned by File.Create releases the handle so later
					// appends can open the file.
					File.Create(_Fichero).Dispose();
				}
				else
				{
					_LineasLog = File.ReadAllLines(_Fichero).ToList();
				}
			}
		}

		public string Fichero {
			get { return _Fichero; }
			set { _Fichero = value; }
		}
		
		public void EscribirEnLog(string log)
		{
			_LineasLog.Add(log);
			// Only the short date, not the time of day, goes into each line.
			File.AppendAllText(_Fichero, 
			                   string.Format(SIMPLE_FORMAT_TEXT, DateTime.Now.ToShortDateString(), _LineasLog[_LineasLog.Count - 1], Environment.NewLine));
		}
		
		
	}
}
