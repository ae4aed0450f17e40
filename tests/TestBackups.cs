using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalreRa.Tests
{
	/// <summary>
	/// Builds backups in a temporary folder: each with its files under data/, a catalogue copy in
	/// its catalogue/ folder and, when asked, a catalogue in a catalogues folder.
	/// </summary>
	public class TestBackups : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "zalrera-test-" + Guid.NewGuid().ToString("N"));

		public TestBackups()
		{
			Directory.CreateDirectory(Root);
		}

		public string PathOf(string relative)
		{
			return Path.Combine(Root, relative);
		}

		/// <summary>Original path of a backed-up file, below this test's folder.</summary>
		public string Original(string relative)
		{
			return PathOf("original/" + relative);
		}

		/// <summary>files: original path relative to Original() and content.</summary>
		public string Add(string backupFolder, string catalogueFolder, string job, DateTime runTime, string key,
			IDictionary<string, string> files, string password = null)
		{
			string root = PathOf(backupFolder);
			string name = job.ToLowerInvariant() + "-" + runTime.ToString("yyyyMMdd-HHmmss") + ".zcat";
			StringBuilder lines = new StringBuilder();
			foreach (KeyValuePair<string, string> file in files)
			{
				string original = Original(file.Key);
				byte[] data = Encoding.UTF8.GetBytes(file.Value);
				string stored = Path.Combine(root, "data", original.Replace(":", "").TrimStart('/', '\\'));
				Directory.CreateDirectory(Path.GetDirectoryName(stored));
				File.WriteAllBytes(stored, data);
				lines.AppendFormat("file={0}|{1:s}|{2}\n", data.Length, runTime.AddHours(-1), original);
			}
			string head = string.Format("job={0}\nruntime={1:s}\nlabel={1:ddd HH:mm}\nmedium=HardDisk\nkey={2}\n", job, runTime, key);
			if (password != null)
				head += "password=" + Hash(password) + "\n";
			Write(Path.Combine(root, "catalogue"), name, head + "location=..\n" + lines);
			if (catalogueFolder != null)
				Write(PathOf(catalogueFolder), name, head + "location=" + root + "\n" + lines);
			return root;
		}

		private static void Write(string folder, string name, string text)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, name), text);
		}

		private static string Hash(string password)
		{
			using (SHA256 sha = SHA256.Create())
				return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLowerInvariant();
		}

		public void Dispose()
		{
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}
	}
}
