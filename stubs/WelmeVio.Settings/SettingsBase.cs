// Stand-in for the framework's WelmeVio.Settings: saves a class's [Setting] fields to a file and loads them back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace WelmeVio.Settings
{
	/// <summary>Who shares a settings class's values.</summary>
	public enum ClassSectionType
	{
		SharedByUsers,
		PerUser
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ClassSettingAttribute : Attribute
	{
		public ClassSettingAttribute(ClassSectionType section)
		{
			Section = section;
		}

		public ClassSectionType Section { get; private set; }
	}

	/// <summary>An instance field that is saved and loaded.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SettingAttribute : Attribute
	{
	}

	/// <summary>A field that is never saved.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class NonSettingAttribute : Attribute
	{
	}

	/// <summary>
	/// The [Setting] instance fields of the concrete class are kept in
	/// %APPDATA%\ZalreRa\&lt;class name&gt;.settings (the folder can be changed with the
	/// ZALRERA_SETTINGS_DIR environment variable), one "name=value" line each.
	/// </summary>
	[Serializable]
	public class SettingsBase : ISerializable
	{
		protected SettingsBase()
		{
		}

		protected SettingsBase(SerializationInfo info, StreamingContext context)
		{
			foreach (FieldInfo field in SettingFields())
			{
				try
				{
					field.SetValue(this, info.GetValue(field.Name, field.FieldType));
				}
				catch (SerializationException)
				{
					// Not in the stream: the field keeps its initial value.
				}
			}
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach (FieldInfo field in SettingFields())
				info.AddValue(field.Name, field.GetValue(this), field.FieldType);
		}

		/// <summary>Reads the saved values; fields with no saved (or no readable) value keep theirs.</summary>
		public void LoadSettings()
		{
			string path = SettingsPath;
			if (!File.Exists(path))
				return;

			var values = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				int equals = line.IndexOf('=');
				if (equals > 0)
					values[line.Substring(0, equals).Trim()] = Unescape(line.Substring(equals + 1));
			}

			foreach (FieldInfo field in SettingFields())
			{
				string text;
				if (!values.TryGetValue(field.Name, out text))
					continue;

				try
				{
					field.SetValue(this, TypeDescriptor.GetConverter(field.FieldType).ConvertFromInvariantString(text));
				}
				catch (Exception e) when (e is NotSupportedException || e is FormatException || e is ArgumentException)
				{
					// An unreadable value leaves the field as it is.
				}
			}
		}

		/// <summary>Writes every [Setting] field's value.</summary>
		public void SaveSettings()
		{
			var lines = new List<string>();
			foreach (FieldInfo field in SettingFields())
			{
				object value = field.GetValue(this);
				string text = value == null ? string.Empty : TypeDescriptor.GetConverter(field.FieldType).ConvertToInvariantString(value);
				lines.Add(field.Name + "=" + Escape(text));
			}

			string path = SettingsPath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			string temporary = path + ".tmp";
			File.WriteAllLines(temporary, lines.ToArray(), Encoding.UTF8);
			if (File.Exists(path))
				File.Delete(path);
			File.Move(temporary, path);
		}

		private string SettingsPath
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("ZALRERA_SETTINGS_DIR");
				if (string.IsNullOrEmpty(folder))
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalreRa");
				return Path.Combine(folder, GetType().Name + ".settings");
			}
		}

		private IEnumerable<FieldInfo> SettingFields()
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = GetType(); type != null && type != typeof(SettingsBase); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(flags))
				{
					if (field.IsDefined(typeof(SettingAttribute), false) && !field.IsDefined(typeof(NonSettingAttribute), false))
						yield return field;
				}
			}
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string Unescape(string text)
		{
			var result = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					result.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
