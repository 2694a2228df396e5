/*
 * Declares an empty plugin class with an Appli field that is never assigned.
 */
using KD.SDK;
using System.Windows.Forms;


namespace MelbeRo
{
	public class Plugin
	{
		private Appli _Appli;
		
		public Plugin()
		{
		
		}
		
	}
}
