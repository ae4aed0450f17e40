// Stand-in for the framework's WelmeVio.FileCatalogue.FileCatalogue: the index of one backup run, read from a catalogue file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using WelmeVio.BA.BackupDestinations.Fixed;
using WelmeVio.BA.BackupDestinations.Portable;
using WelmeVio.BA.BackupEngines;
using WelmeVio.BA.BackupEngines.FileCopy;
using WelmeVio.Traverser;
using Path = WelmeVio.Traverser.Path;
using FileInfo = WelmeVio.Traverser.FileInfo;

namespace WelmeVio.FileCatalogue
{
	/// <summary>
	/// A catalogue file is UTF-8 text, one "name=value" a line:
	/// job, runtime (ISO 8601), label, medium (a MediumType name), key (execution key),
	/// location (the backup's root folder; relative to the catalogue file's folder when not rooted),
	/// password (optional: SHA-256 of the password, hex), and one
	/// "file=size|modification time (ISO 8601)|original path" line for each backed-up file.
	/// A backup root holds each file under "data/" at its original path (drive colon and leading
	/// separator dropped), and a copy of its catalogue in the "catalogue" folder.
	/// </summary>
	public class FileCatalogue
	{
		public enum MediumType { Unknown, HardDisk, USB, NetDrive }

		public const string Extension = ".zcat";
		public const string CopyFolderName = "catalogue";
		public const string DataFolderName = "data";

		private readonly List<KeyValuePair<Path, FileInfo>> files = new List<KeyValuePair<Path, FileInfo>>();
		private string passwordHash = string.Empty;

		public FileCatalogue(CatalogueMetadata metadata, CatalogueID id, string location)
		{
			catalogueMetadata = metadata;
			CatalogueID = id;
			DestinationContainer = new DestinationContainer();
			DestinationContainer.Destination = CreateDestination(metadata.Medium, location);
		}

		public CatalogueMetadata catalogueMetadata { get; private set; }

		public CatalogueID CatalogueID { get; private set; }

		public DestinationContainer DestinationContainer { get; private set; }

		/// <summary>Where the backup is read from now; the same as DestinationContainer.Destination.</summary>
		public IBackupDestinationForFileCatalogues BackupDestination
		{
			get { return DestinationContainer.Destination; }
			set { DestinationContainer.Destination = value; }
		}

		public BackupLocationInfo BackupLocationInfo
		{
			get { return new BackupLocationInfo(BackupDestination); }
		}

		public object BackupLocation
		{
			get { return BackupDestination; }
		}

		public string JobName { get { return catalogueMetadata.JobName; } }

		public string Label { get { return catalogueMetadata.Label; } }

		public bool HasEmbeddedExchangeEngine { get { return false; } }

		public bool HasSystemStateBackup { get { return false; } }

		public IList<KeyValuePair<Path, FileInfo>> Files { get { return files; } }

		public bool IsPasswordProtected { get { return passwordHash.Length > 0; } }

		public bool CheckPassword(string password)
		{
			return !IsPasswordProtected || string.Equals(HashPassword(password ?? string.Empty), passwordHash, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>True when both catalogues describe the same backup run.</summary>
		public bool Match(FileCatalogue other)
		{
			return other != null && catalogueMetadata.GetCatalogueKey().Equals(other.catalogueMetadata.GetCatalogueKey());
		}

		/// <summary>Where a file with this original path lies inside a backup root.</summary>
		public static string GetStoredPath(string backupRoot, Path original)
		{
			string relative = original.LogicalPath.Replace(":", string.Empty).Replace('\\', '/').TrimStart('/');
			return System.IO.Path.Combine(backupRoot, DataFolderName, relative.Replace('/', System.IO.Path.DirectorySeparatorChar));
		}

		public static string HashPassword(string password)
		{
			using (SHA256 sha = SHA256.Create())
			{
				StringBuilder hex = new StringBuilder();
				foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(password)))
					hex.Append(b.ToString("x2"));
				return hex.ToString();
			}
		}

		public static FileCatalogue Load(string fileName)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			List<string> fileLines = new List<string>();

			foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
			{
				int eq = line.IndexOf('=');
				if (eq <= 0) continue;
				string name = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1);
				if (name.Equals("file", StringComparison.OrdinalIgnoreCase))
					fileLines.Add(value);
				else
					fields[name] = value;
			}

			if (!fields.ContainsKey("job") || !fields.ContainsKey("runtime"))
				throw new InvalidDataException("Not a catalogue: " + fileName);

			string fieldValue;
			MediumType medium = MediumType.HardDisk;
			if (fields.TryGetValue("medium", out fieldValue))
				medium = (MediumType)Enum.Parse(typeof(MediumType), fieldValue, true);

			CatalogueMetadata metadata = new CatalogueMetadata(
				fields["job"],
				DateTime.Parse(fields["runtime"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
				fields.TryGetValue("label", out fieldValue) ? fieldValue : string.Empty,
				medium,
				fields.TryGetValue("key", out fieldValue) ? fieldValue : string.Empty);

			string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName));
			string location = fields.TryGetValue("location", out fieldValue) ? fieldValue : string.Empty;
			if (location.Length > 0 && !System.IO.Path.IsPathRooted(location))
				location = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, location));

			CatalogueID id = new CatalogueID(System.IO.Path.GetFileName(fileName), Path.FromString(folder));
			metadata.ID = id;
			FileCatalogue catalogue = new FileCatalogue(metadata, id, location);
			if (fields.TryGetValue("password", out fieldValue))
				catalogue.passwordHash = fieldValue.Trim();

			foreach (string entry in fileLines)
			{
				string[] parts = entry.Split(new[] { '|' }, 3);
				if (parts.Length < 3) throw new InvalidDataException("Bad file line in " + fileName + ": " + entry);
				catalogue.files.Add(new KeyValuePair<Path, FileInfo>(Path.FromString(parts[2]),
					new FileInfo(ulong.Parse(parts[0], CultureInfo.InvariantCulture),
						DateTime.Parse(parts[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind))));
			}
			return catalogue;
		}

		private static IBackupDestinationWithDestinationPath CreateDestination(MediumType medium, string location)
		{
			IBackupDestinationWithDestinationPath destination;
			switch (medium)
			{
				case MediumType.USB:
					destination = new HardDrivePoolForDirectory(new EngineCapabilities());
					break;
				case MediumType.NetDrive:
					FileCopyEngine engine = new FileCopyEngine();
					destination = new NASForDirectory(engine.EngineCapabilities, engine);
					break;
				default:
					destination = new LocalDirectoryForDirectory(new EngineCapabilities());
					break;
			}
			destination.DestinationPath = location;
			return destination;
		}
	}

	/// <summary>Holds the destination that a catalogue's backup is read from.</summary>
	public class DestinationContainer
	{
		public IBackupDestinationForFileCatalogues Destination { get; set; }
	}

	/// <summary>The backup location's paths, as the restore reports name them.</summary>
	public class BackupLocationInfo
	{
		private readonly IBackupDestinationForFileCatalogues destination;

		public BackupLocationInfo(IBackupDestinationForFileCatalogues destination)
		{
			this.destination = destination;
		}

		public IEnumerable<ICygwinPath> Path
		{
			get
			{
				IBackupDestinationWithDestinationPath withPath = destination as IBackupDestinationWithDestinationPath;
				if (withPath != null && !string.IsNullOrEmpty(withPath.DestinationPath))
					yield return new LocalPath(withPath.DestinationPath);
			}
		}
	}
}
