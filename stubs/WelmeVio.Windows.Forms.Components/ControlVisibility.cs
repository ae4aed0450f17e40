// Stand-in for the framework's WelmeVio.Windows.Forms.Components: helper telling whether a control itself is set visible.
using System.Reflection;
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components
{
	/// <summary>
	/// Control.Visible is false while any parent is hidden (e.g. before a form is shown); layout code
	/// needs the control's own setting instead.
	/// </summary>
	internal static class ControlVisibility
	{
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;
		private static readonly FieldInfo MonoField = typeof(Control).GetField("is_visible", Flags);
		private static readonly MethodInfo NetGetState = typeof(Control).GetMethod("GetState", Flags, null, new[] { typeof(int) }, null);

		public static bool IsSetVisible(Control control)
		{
			try
			{
				if (MonoField != null)
					return (bool)MonoField.GetValue(control);
				if (NetGetState != null)
					return (bool)NetGetState.Invoke(control, new object[] { 0x2 });
			}
			catch (System.Exception)
			{
			}

			return control.Visible;
		}
	}
}
