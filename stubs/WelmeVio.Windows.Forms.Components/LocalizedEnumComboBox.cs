// Stand-in for the framework's WelmeVio.Windows.Forms.Components: a combo box listing enum values by their display text.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace WelmeVio.Windows.Forms.Components
{
	public class LocalizedEnumComboBox : ComboBox
	{
		/// <summary>Lists the values (shown by LocalizedEnums.ToString) and selects the first.</summary>
		public void SetItems(List<Enum> items)
		{
			BeginUpdate();
			try
			{
				Items.Clear();
				if (items != null)
				{
					foreach (Enum value in items)
						Items.Add(new Item(value));
				}
			}
			finally
			{
				EndUpdate();
			}

			if (Items.Count > 0)
				SelectedIndex = 0;
		}

		/// <summary>The selected value, or null.</summary>
		public Enum SelectedEnum
		{
			get
			{
				var item = SelectedItem as Item;
				return item != null ? item.Value : null;
			}
		}

		private sealed class Item
		{
			public Item(Enum value)
			{
				Value = value;
			}

			public Enum Value { get; private set; }

			public override string ToString()
			{
				return LocalizedEnums.ToString(Value);
			}
		}
	}
}
