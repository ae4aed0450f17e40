// Stand-in for the framework's WelmeVio.Windows.Forms: the validator behind text fields (converters, then checks).
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace WelmeVio.Windows.Forms
{
	/// <summary>Converts a field's text (Converters), then checks it (Validators).</summary>
	public class FieldValidator
	{
		private static readonly Regex DrivePath = new Regex(@"^[A-Za-z]:([\\/].*)?$");
		private static readonly Regex UncPath = new Regex(@"^\\\\[^\\/]+[\\/][^\\/]+");
		private static readonly Regex DriveLetter = new Regex(@"^[A-Za-z]:$");
		private static readonly Regex LooseDriveLetter = new Regex(@"^[A-Za-z](:\\?)?$");

		public FieldValidator()
		{
			Converters = new FieldConverters();
			Validators = new FieldValidators();
			FieldDescription = "Field";
		}

		public FieldConverters Converters { get; private set; }

		public FieldValidators Validators { get; private set; }

		/// <summary>The field's name in messages, e.g. "Path".</summary>
		public string FieldDescription { get; set; }

		/// <summary>When true the user cannot choose to keep a value that failed validation.</summary>
		public bool DisableBypassOnFail { get; set; }

		/// <summary>
		/// Applies the converters to <paramref name="text"/> and checks the result. Returns false with
		/// a message in <paramref name="error"/> when a check fails.
		/// </summary>
		public bool Validate(string text, out string converted, out string error)
		{
			converted = Convert((text ?? string.Empty).Trim());
			error = Check(converted);
			return error == null;
		}

		private string Convert(string text)
		{
			if (text.Length == 0)
				return text;

			if (Converters.ConvertToDriveLetter && LooseDriveLetter.IsMatch(text))
				text = char.ToUpperInvariant(text[0]) + ":";

			if (Converters.ConvertFromMappedToUNC)
				text = MappedToUnc(text);

			if (Converters.ConvertToEndWithSlash && !text.EndsWith("\\") && !text.EndsWith("/"))
				text += text.IndexOf('\\') >= 0 || DrivePath.IsMatch(text) ? "\\" : "/";

			return text;
		}

		private string Check(string text)
		{
			string name = string.IsNullOrEmpty(FieldDescription) ? "The field" : FieldDescription;

			if (text.Length == 0)
				return Validators.RequireContent ? string.Format("{0} must not be empty.", name) : null;

			if (Validators.RequireValidFileChars)
			{
				for (int i = 0; i < text.Length; i++)
				{
					char c = text[i];
					if (c < 32 || "<>\"|?*".IndexOf(c) >= 0 || (c == ':' && i != 1))
						return string.Format("{0} contains a character that is not allowed: '{1}'.", name, c);
				}
			}

			if (Validators.RequireValidPath && !(DrivePath.IsMatch(text) || UncPath.IsMatch(text) || text.StartsWith("/")))
				return string.Format("{0} must be a full path, such as E:\\Backups or \\\\server\\share.", name);

			if (Validators.RequireDriveLetter && !DriveLetter.IsMatch(text))
				return string.Format("{0} must be a drive letter, such as E:.", name);

			return null;
		}

		private static string MappedToUnc(string text)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT || !DrivePath.IsMatch(text))
				return text;

			try
			{
				var remote = new StringBuilder(1024);
				int length = remote.Capacity;
				if (WNetGetConnection(text.Substring(0, 2), remote, ref length) == 0)
					return remote.ToString().TrimEnd('\\') + text.Substring(2);
			}
			catch (Exception)
			{
				// Not a mapped drive, or no network API: the path stays as it is.
			}

			return text;
		}

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);
	}

	public class FieldConverters
	{
		/// <summary>"e", "e:" or "e:\" becomes "E:".</summary>
		public bool ConvertToDriveLetter { get; set; }

		/// <summary>A path on a mapped network drive becomes its \\server\share form (Windows only).</summary>
		public bool ConvertFromMappedToUNC { get; set; }

		/// <summary>A path gets a trailing separator.</summary>
		public bool ConvertToEndWithSlash { get; set; }
	}

	public class FieldValidators
	{
		public bool RequireContent { get; set; }

		public bool RequireValidFileChars { get; set; }

		/// <summary>A full path: drive (E:\...), UNC (\\server\share...) or rooted (/...).</summary>
		public bool RequireValidPath { get; set; }

		public bool RequireDriveLetter { get; set; }
	}
}
