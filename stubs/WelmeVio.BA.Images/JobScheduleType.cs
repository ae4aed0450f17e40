// Stand-in for the framework's WelmeVio.BA.Images: the kinds of job schedule that have an icon.
namespace WelmeVio.BA.Images
{
	public enum JobScheduleType
	{
		None = 0,
		Once,
		Daily,
		Weekly,
		Monthly
	}
}
