// Stand-in for the framework's WelmeVio.Windows.Forms.Components: a plain button.
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components
{
	public class CortexButton : Button
	{
	}
}
