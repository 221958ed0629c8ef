// Stand-in for the vendor framework's Zalvazo.Folders: the per-user data folder and the programs folder of this machine.
using System;
using System.IO;

namespace Zalvazo
{
	public static class Folders
	{
		public static string GalraZoRoot
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalvazo"); }
		}

		public static string GalraZoProgramsRoot
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Zalvazo"); }
		}
	}
}
