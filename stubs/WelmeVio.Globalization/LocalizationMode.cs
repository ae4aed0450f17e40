// Stand-in for the framework's WelmeVio.Globalization: the translators' test-culture switch (off).
using System.Globalization;

namespace WelmeVio.Globalization
{
	public static class LocalizationMode
	{
		/// <summary>No test culture is configured in this build.</summary>
		public static bool HaveTestCulture
		{
			get { return false; }
		}

		/// <summary>The culture the interface runs in, e.g. "en-US".</summary>
		public static string TestCulture
		{
			get
			{
				string name = CultureInfo.CurrentUICulture.Name;
				return string.IsNullOrEmpty(name) ? "en-US" : name;
			}
		}
	}
}
