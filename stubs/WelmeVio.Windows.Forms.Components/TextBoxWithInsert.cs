// Stand-in for the framework's WelmeVio.Windows.Forms.Components: a plain text box (used read-only for logs).
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components
{
	public class TextBoxWithInsert : TextBox
	{
	}
}
