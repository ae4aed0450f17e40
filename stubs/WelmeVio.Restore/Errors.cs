// Stand-in for the framework's WelmeVio.Restore errors: what a restorer reports when a file or a whole backup cannot be restored.
using System;

namespace WelmeVio.Restore
{
	/// <summary>One restore error, reported with the path it concerns (empty when none).</summary>
	public class RestoreError
	{
		public RestoreError(string message)
		{
			Message = message ?? string.Empty;
		}

		public string Message { get; private set; }

		public override string ToString()
		{
			return Message;
		}
	}

	/// <summary>The backup is password protected and the restorer's password is wrong or missing.</summary>
	public class PasswordError : RestoreError
	{
		public PasswordError(string message)
			: base(message)
		{
		}
	}

	/// <summary>Thrown when the restore needs the machine started in another boot mode (e.g. Directory Services Repair Mode).</summary>
	public class BootModeError : Exception
	{
		public BootModeError(string message)
			: base(message)
		{
		}
	}
}
