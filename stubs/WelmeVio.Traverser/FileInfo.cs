// Stand-in for the framework's WelmeVio.Traverser.FileInfo: what a catalogue records of one file.
using System;

namespace WelmeVio.Traverser
{
	public class FileInfo
	{
		public FileInfo(ulong size, DateTime modificationTime)
		{
			Size = size;
			ModificationTime = modificationTime;
		}

		public ulong Size { get; private set; }

		public DateTime ModificationTime { get; private set; }
	}
}
