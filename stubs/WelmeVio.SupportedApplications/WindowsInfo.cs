// Stand-in for the framework's WelmeVio.SupportedApplications: facts about the running Windows version.
using System;

namespace WelmeVio.SupportedApplications
{
	public class WindowsInfo
	{
		private static readonly WindowsInfo instance = new WindowsInfo();

		private WindowsInfo()
		{
		}

		public static WindowsInfo Instance
		{
			get { return instance; }
		}

		/// <summary>True on Windows older than Vista (NT 6.0); false elsewhere.</summary>
		public bool PreVista
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				return os.Platform == PlatformID.Win32NT && os.Version.Major < 6;
			}
		}
	}
}
