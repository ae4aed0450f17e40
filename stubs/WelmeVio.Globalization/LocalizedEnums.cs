// Stand-in for the framework's WelmeVio.Globalization: display text of enum values.
using System;
using System.Reflection;

namespace WelmeVio.Globalization
{
	public static class LocalizedEnums
	{
		/// <summary>
		/// The [Description] text of the value's enum member (this namespace's attribute or
		/// System.ComponentModel's), else the member name.
		/// </summary>
		public static string ToString(Enum value)
		{
			if (value == null)
				return string.Empty;

			string name = value.ToString();
			FieldInfo field = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
			if (field == null)
				return name;

			var own = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
			if (own != null)
				return own.Description;

			var system = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
			if (system != null)
				return system.Description;

			return name;
		}
	}
}
