// Stand-in for the framework's WelmeVio.DateTimeFormats: standard date and time format strings.
using System.Globalization;

namespace WelmeVio.DateTimeFormats
{
	public static class Formats
	{
		/// <summary>The current culture's short time pattern, e.g. "h:mm tt".</summary>
		public static string ShortTimeOnly
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
		}
	}
}
