// Stand-in for the framework's WelmeVio.BA.Images: the kinds of result icon a report or check can show.
namespace WelmeVio.BA.Images
{
	/// <summary>
	/// Ordered from "no result" to the worst result, so a greater value is a worse outcome:
	/// NONE &lt; Good &lt; NotTested &lt; Warning &lt; Cancel &lt; Bad. NONE is the default value and means
	/// that there is nothing to show.
	/// </summary>
	public enum ResultImagesType
	{
		NONE = 0,
		Good = 1,
		NotTested = 2,
		Warning = 3,
		Cancel = 4,
		Bad = 5
	}
}
