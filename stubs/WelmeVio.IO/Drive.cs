// Stand-in for the framework's WelmeVio.IO drive helpers: drive kinds and path cutting.

namespace WelmeVio.IO
{
	public enum DriveType { Unknown, Fixed, Removable, Remote, CDRom }

	public enum SpecialFolderType { None, Desktop }

	public static class Drive
	{
		/// <summary>Network paths (\\server\share, //server/share) are Remote, the rest Fixed.</summary>
		public static DriveType GetDriveType(string path)
		{
			if (string.IsNullOrEmpty(path)) return DriveType.Unknown;
			if (path.StartsWith(@"\\") || path.StartsWith("//")) return DriveType.Remote;
			return DriveType.Fixed;
		}

		/// <summary>A device query: this machine reports no USB or FireWire drive letters.</summary>
		public static bool IsUSBOrFirewire(char driveLetter)
		{
			return false;
		}
	}

	public static class PathHandler
	{
		/// <summary>The path less its last part: "C:\a\b\c.zcat" gives "C:\a\b".</summary>
		public static string cutBackDirectoryPath(string path)
		{
			string trimmed = path.TrimEnd('\\', '/');
			int cut = trimmed.LastIndexOfAny(new[] { '\\', '/' });
			if (cut < 0) return string.Empty;
			return cut == 0 ? trimmed.Substring(0, 1) : trimmed.Substring(0, cut);
		}

		/// <summary>Splits "E:\Backups" into "E:" and "\Backups"; false when there is no drive letter.</summary>
		public static bool SplitDriveLetterPath(string path, out string[] parts)
		{
			if (path != null && path.Length >= 2 && char.IsLetter(path[0]) && path[1] == ':')
			{
				parts = new[] { path.Substring(0, 2), path.Substring(2) };
				return true;
			}
			parts = new[] { string.Empty, path ?? string.Empty };
			return false;
		}
	}

	/// <summary>Device manager access (a device stand-in: no tape drives are found here).</summary>
	public static class Devcon
	{
		public static void Rescan()
		{
		}

		public static string[] FindTapeDrives()
		{
			return new string[0];
		}
	}
}
