// Stand-in for the framework's WelmeVio.VSSInterop: process-wide COM security set-up (nothing to set up here).
namespace WelmeVio.VSSInterop
{
	public static class ComSecurity
	{
		/// <summary>True once InitializeSecurity has run.</summary>
		internal static bool Initialized { get; private set; }

		/// <summary>Would call CoInitializeSecurity for the shadow-copy service; here it only records the call.</summary>
		public static void InitializeSecurity()
		{
			Initialized = true;
		}
	}
}
