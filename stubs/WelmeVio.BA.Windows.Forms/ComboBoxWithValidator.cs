// Stand-in for the framework's WelmeVio.BA.Windows.Forms: a combo box whose text is checked by a validator.
using System.ComponentModel;
using System.Windows.Forms;
using WelmeVio.Windows.Forms;

namespace WelmeVio.BA.Windows.Forms
{
	public class ComboBoxWithValidator : ComboBox
	{
		public ComboBoxWithValidator()
		{
			Validator = new FieldValidator();
		}

		public ComboBoxWithValidator(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		public FieldValidator Validator { get; private set; }

		/// <summary>
		/// Converts and checks the text with the Validator. On success the converted text replaces
		/// it; otherwise <paramref name="error"/> says what is wrong.
		/// </summary>
		public bool ValidateText(out string error)
		{
			string converted;
			if (!Validator.Validate(Text, out converted, out error))
				return false;

			if (Text != converted)
				Text = converted;
			return true;
		}
	}
}
