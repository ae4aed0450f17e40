// Stand-in for the framework's WelmeVio.Globalization: applies localized strings to controls (English only).
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace WelmeVio.Globalization
{
	public static class LocalizedSettings
	{
		private const BindingFlags StaticFields = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Would load the translations of the type's [LocalizedSetting] fields. No translations ship,
		/// so the fields keep their English defaults.
		/// </summary>
		public static void Load(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");
		}

		/// <summary>
		/// Applies every static string field of <paramref name="type"/> that carries
		/// [TargetedLocalizedSetting] to its target on <paramref name="control"/>. Targets that
		/// cannot be found are skipped.
		/// </summary>
		public static void LocalizeControl(Control control, Type type)
		{
			if (control == null || type == null)
				return;

			Load(type);

			foreach (FieldInfo field in type.GetFields(StaticFields))
			{
				if (field.FieldType != typeof(string))
					continue;

				var attribute = (TargetedLocalizedSettingAttribute)Attribute.GetCustomAttribute(field, typeof(TargetedLocalizedSettingAttribute));
				if (attribute == null || attribute.Target.Length == 0)
					continue;

				try
				{
					Apply(control, attribute.Target, (string)field.GetValue(null));
				}
				catch (Exception)
				{
					// A target that refuses the value is skipped, like one that is missing.
				}
			}
		}

		private static void Apply(Control control, string[] target, string value)
		{
			object owner = control;
			int first = 0;

			if (target.Length > 1)
			{
				owner = FindChild(control, target[0]);
				first = 1;
			}

			for (int i = first; i < target.Length - 1 && owner != null; i++)
			{
				owner = GetMember(owner, target[i]);
			}

			if (owner != null)
				SetMember(owner, target[target.Length - 1], value);
		}

		private static object FindChild(Control control, string name)
		{
			for (Type t = control.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, InstanceMembers | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					object value = field.GetValue(control);
					if (value != null)
						return value;
				}
			}

			Control[] found = control.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : GetMember(control, name);
		}

		private static object GetMember(object owner, string name)
		{
			PropertyInfo property = owner.GetType().GetProperty(name, InstanceMembers);
			if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
				return property.GetValue(owner, null);

			FieldInfo field = owner.GetType().GetField(name, InstanceMembers);
			return field != null ? field.GetValue(owner) : null;
		}

		private static void SetMember(object owner, string name, string value)
		{
			PropertyInfo property = owner.GetType().GetProperty(name, InstanceMembers);
			if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
			{
				property.SetValue(owner, Convert(value, property.PropertyType), null);
				return;
			}

			FieldInfo field = owner.GetType().GetField(name, InstanceMembers);
			if (field != null && !field.IsInitOnly)
				field.SetValue(owner, Convert(value, field.FieldType));
		}

		private static object Convert(string value, Type type)
		{
			if (type.IsAssignableFrom(typeof(string)))
				return value;

			return TypeDescriptor.GetConverter(type).ConvertFromString(value);
		}
	}
}
