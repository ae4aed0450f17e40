// Stand-in for the framework's WelmeVio.BA.Containers.Retrieval.TapeUtilities (a device: no tape is read here).
using System.Collections.Generic;

namespace WelmeVio.BA.Containers.Retrieval
{
	public static class TapeUtilities
	{
		/// <summary>The catalogue files read back from the tape in the drive; no drive answers here.</summary>
		public static IEnumerable<string> RestoreCataloguesFromTape(int driveIndex)
		{
			return new string[0];
		}
	}
}
