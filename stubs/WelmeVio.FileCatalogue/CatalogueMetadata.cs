// Stand-in for the framework's WelmeVio.FileCatalogue metadata: what identifies and describes one backup run.
using System;
using WelmeVio.Traverser;

namespace WelmeVio.FileCatalogue
{
	public class CatalogueMetadata
	{
		public CatalogueMetadata(string jobName, DateTime jobRunTime, string label, FileCatalogue.MediumType medium, string executionKey)
		{
			JobName = jobName;
			JobRunTime = jobRunTime;
			Label = label;
			Medium = medium;
			ExecutionKey = executionKey;
		}

		public string JobName { get; private set; }

		public DateTime JobRunTime { get; private set; }

		public string Label { get; private set; }

		public FileCatalogue.MediumType Medium { get; private set; }

		public string ExecutionKey { get; private set; }

		/// <summary>The catalogue file this was read from.</summary>
		public CatalogueID ID { get; internal set; }

		public CatalogueKey GetCatalogueKey()
		{
			return new CatalogueKey(JobName, JobRunTime);
		}
	}

	/// <summary>Names one backup run (job and run time), wherever its catalogue lies.</summary>
	public sealed class CatalogueKey
	{
		private readonly string jobName;
		private readonly DateTime runTime;

		public CatalogueKey(string jobName, DateTime runTime)
		{
			this.jobName = jobName;
			this.runTime = runTime;
		}

		public override bool Equals(object obj)
		{
			CatalogueKey other = obj as CatalogueKey;
			return other != null && other.jobName == jobName && other.runTime == runTime;
		}

		public override int GetHashCode()
		{
			return (jobName ?? string.Empty).GetHashCode() ^ runTime.GetHashCode();
		}

		public static bool operator ==(CatalogueKey a, CatalogueKey b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(CatalogueKey a, CatalogueKey b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return jobName + " " + runTime.ToString("s");
		}
	}

	/// <summary>Names one catalogue file: its file name and folder.</summary>
	public sealed class CatalogueID
	{
		public CatalogueID(string name, Path directory)
		{
			Name = name;
			Directory = directory;
		}

		public string Name { get; private set; }

		public Path Directory { get; private set; }

		public string FullPath
		{
			get { return System.IO.Path.Combine(Directory.LogicalPath, Name); }
		}

		public override bool Equals(object obj)
		{
			CatalogueID other = obj as CatalogueID;
			return other != null && other.Name == Name && other.Directory.Equals(Directory);
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode() ^ Directory.GetHashCode();
		}

		public static bool operator ==(CatalogueID a, CatalogueID b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(CatalogueID a, CatalogueID b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return FullPath;
		}
	}

	/// <summary>A plain local path.</summary>
	public class LocalPath : ICygwinPath
	{
		public LocalPath(string path)
		{
			NativePath = path;
		}

		public string NativePath { get; private set; }

		public string CygwinPath
		{
			get { return NativePath.Replace('\\', '/'); }
		}

		public override string ToString()
		{
			return NativePath;
		}
	}
}
