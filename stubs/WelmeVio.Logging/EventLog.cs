// Stand-in for the framework's WelmeVio.Logging: appends errors to a log file.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace WelmeVio.Logging
{
	public enum ErrorLevel
	{
		Information,
		Warning,
		Error
	}

	public static class EventLog
	{
		private static readonly object sync = new object();

		/// <summary>
		/// The log file: %LOCALAPPDATA%\ZalreRa\restore.log, or the path in the ZALRERA_LOG
		/// environment variable.
		/// </summary>
		private static string LogPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("ZALRERA_LOG");
				if (!string.IsNullOrEmpty(path))
					return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalreRa", "restore.log");
			}
		}

		/// <summary>Appends one entry: time, level, source, id, description, then the exception if any.</summary>
		public static void LogError(ErrorLevel level, string source, string id, string description, Exception e)
		{
			var entry = new StringBuilder();
			entry.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} [{2}:{3}] {4}",
				DateTime.Now, level, source, id, description);
			entry.AppendLine();
			if (e != null)
			{
				entry.AppendLine(e.ToString());
			}

			lock (sync)
			{
				string path = LogPath;
				string folder = Path.GetDirectoryName(Path.GetFullPath(path));
				if (!string.IsNullOrEmpty(folder))
					Directory.CreateDirectory(folder);
				File.AppendAllText(path, entry.ToString());
			}
		}
	}
}
