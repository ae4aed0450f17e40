// Stand-in for the framework's WelmeVio.Preferences.BasicPreferences: where the product keeps its catalogues.
using System;
using System.IO;

namespace WelmeVio.Preferences
{
	/// <summary>
	/// The catalogue folders come from the settings ZALRERA_CATALOGUES and ZALRERA_OLD_CATALOGUES
	/// (environment variables); without them, folders under the common application data folder.
	/// </summary>
	public class BasicPreferences
	{
		public static bool SupportMode;

		public static BasicPreferences GetInstance()
		{
			return new BasicPreferences();
		}

		public string CataloguesPath
		{
			get { return Setting("ZALRERA_CATALOGUES", "Catalogues"); }
		}

		public string OldCataloguesPath
		{
			get { return Setting("ZALRERA_OLD_CATALOGUES", "OldCatalogues"); }
		}

		private static string Setting(string name, string defaultFolder)
		{
			string value = Environment.GetEnvironmentVariable(name);
			if (!string.IsNullOrEmpty(value))
				return Path.GetFullPath(value);
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalreRa", defaultFolder);
		}
	}
}
