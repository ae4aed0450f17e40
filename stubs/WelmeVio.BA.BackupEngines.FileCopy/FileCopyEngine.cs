// Stand-in for the framework's WelmeVio.BA.BackupEngines.FileCopy: the file-copy backup engine.
namespace WelmeVio.BA.BackupEngines.FileCopy
{
	public class FileCopyEngineCapabilities : WelmeVio.BA.BackupEngines.EngineCapabilities
	{
	}

	public class FileCopyEngine
	{
		private readonly FileCopyEngineCapabilities capabilities = new FileCopyEngineCapabilities();

		public WelmeVio.BA.BackupEngines.EngineCapabilities EngineCapabilities
		{
			get { return capabilities; }
		}
	}
}
