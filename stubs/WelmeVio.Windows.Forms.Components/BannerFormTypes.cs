// Stand-in for the framework's WelmeVio.Windows.Forms.Components: the button sets of a banner form and its click arguments.
namespace WelmeVio.Windows.Forms.Components
{
	/// <summary>
	/// As a button set: which buttons a banner form shows. As a clicked button: OK, Cancel or Custom
	/// (Retry_Skip_Abort shows the OK, Cancel and Custom buttons as Retry, Skip and Abort).
	/// </summary>
	public enum BannerFormType
	{
		OK,
		Cancel,
		Custom,
		OKCancel,
		Retry_Skip_Abort
	}

	public class BannerFormEventArgs
	{
		public BannerFormEventArgs(BannerFormType buttonClicked)
		{
			this.buttonClicked = buttonClicked;
			OkToClose = true;
		}

		/// <summary>OK, Cancel or Custom.</summary>
		public readonly BannerFormType buttonClicked;

		/// <summary>Set to false to keep the form open after the click.</summary>
		public bool OkToClose { get; set; }
	}
}
