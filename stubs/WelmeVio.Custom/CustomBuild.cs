// Stand-in for the framework's WelmeVio.Custom: custom-build branding (none in this build).
using System.Collections.Generic;
using System.Drawing;

namespace WelmeVio.Custom
{
	public class CustomBuild
	{
		private static readonly CustomBuild instance = new CustomBuild();

		private CustomBuild()
		{
		}

		public static CustomBuild Instance
		{
			get { return instance; }
		}

		/// <summary>Logos that replace the product's own; none.</summary>
		public IEnumerable<Image> MainLogo
		{
			get { return new Image[0]; }
		}

		/// <summary>A splash image that replaces the welcome screen's; none.</summary>
		public WelmeVio.Functional.Maybe<Image> RestoreConsoleSplashImage
		{
			get { return WelmeVio.Functional.Maybe<Image>.Nothing; }
		}
	}
}
