using System;
using System.Windows.Forms;
using WelmeVio.Settings;
using System.Runtime.Serialization;

namespace ZalreRa.Settings
{
	/// <summary>
	/// This class must always be serializable.  
	/// It uses the SaveSettings and LoadSettings functions from SettingsBase
	/// </summary>
	/// <seealso cref="WelmeVio.Settings.SettingsBase.SaveSettings"/>
	/// <seealso cref="WelmeVio.Settings.SettingsBase.LoadSettings"/>
	[Serializable]
	[ClassSetting(ClassSectionType.SharedByUsers)]
	public class RestoreUISettings : SettingsBase
	{
		[NonSetting] private static RestoreUISettings instance;

		/// <summary>
		/// True stays in effect unless LoadSettings, which runs after field initializers, assigns a
		/// value.
		/// </summary>
		[Setting] private bool showSplashScreen = true;

		/// <summary>
		/// The first access creates the instance, and its private constructor loads saved values.
		/// </summary>
		public static RestoreUISettings Instance
		{
			get	
			{
				if (instance == null)
					instance = new RestoreUISettings();
				
				return instance;
			}
		}

		/// <summary>
		/// Deserialization constructor. It does not call LoadSettings.
		/// </summary>
		public RestoreUISettings(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		private RestoreUISettings()
		{
			LoadSettings();
		}

		public bool ShowSplashScreen
		{
			get	{ return showSplashScreen; }
			set	{ showSplashScreen = value; }
		}

		public void SaveSettings()
		{
			base.SaveSettings();
		}
	}
}
