// Stand-in for the framework's WelmeVio.BackupAssist: runs a program's main window on a UI thread and routes its unhandled exceptions.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace WelmeVio.BackupAssist
{
	/// <summary>How an exception reached the handler.</summary>
	public enum ExceptionCatchMethod
	{
		/// <summary>Thrown on the UI thread while handling a window message (Application.ThreadException).</summary>
		ThreadException,
		/// <summary>Not caught anywhere else (AppDomain.UnhandledException, or escaped the message loop).</summary>
		UnhandledException
	}

	public abstract class BackupAssistExceptionCatchingProgram
	{
		protected BackupAssistExceptionCatchingProgram()
		{
		}

		/// <summary>The window the UI thread runs.</summary>
		protected abstract Form CreateMainForm();

		/// <summary>Records the exception; programs override this to report it as well.</summary>
		protected virtual void HandleException(ExceptionCatchMethod method, string exceptionTypeDescription, object exceptionObject)
		{
			Trace.TraceError("{0} ({1}): {2}", exceptionTypeDescription, method, exceptionObject);
		}

		/// <summary>
		/// Starts an STA thread that creates the calling program (the subclass whose Main calls
		/// this, built with its (string[] args) constructor), hooks the exception handlers and runs
		/// its main form. Join the returned thread to wait for the program to end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static Thread RunInThread(string[] args)
		{
			Type programType = FindProgramType(new StackFrame(1).GetMethod());

			var thread = new Thread(() => Run(programType, args));
			thread.Name = "Main UI";
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return thread;
		}

		private static void Run(Type programType, string[] args)
		{
			var program = (BackupAssistExceptionCatchingProgram)Activator.CreateInstance(programType,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { args }, null);

			try
			{
				Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			}
			catch (InvalidOperationException)
			{
				// A window already exists in this process; the mode stays as it was.
			}

			Application.ThreadException += (sender, e) =>
				program.HandleException(ExceptionCatchMethod.ThreadException, Describe(e.Exception), e.Exception);
			AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
				program.HandleException(ExceptionCatchMethod.UnhandledException, Describe(e.ExceptionObject), e.ExceptionObject);

			Form mainForm = program.CreateMainForm();
			while (true)
			{
				try
				{
					Application.Run(mainForm);
					return;
				}
				catch (Exception e)
				{
					// Some exceptions (e.g. from timers under Mono) leave the message loop instead of
					// reaching ThreadException: report them and go on while the main window is open.
					program.HandleException(ExceptionCatchMethod.UnhandledException, Describe(e), e);
					if (mainForm.IsDisposed || !mainForm.Visible)
						return;
				}
			}
		}

		private static string Describe(object exceptionObject)
		{
			return exceptionObject == null ? "Unknown exception" : exceptionObject.GetType().FullName;
		}

		/// <summary>The concrete subclass that called RunInThread, else the one in the entry assembly.</summary>
		private static Type FindProgramType(MethodBase caller)
		{
			Type baseType = typeof(BackupAssistExceptionCatchingProgram);
			Type type = caller != null ? caller.DeclaringType : null;
			if (type != null && baseType.IsAssignableFrom(type) && !type.IsAbstract)
				return type;

			Assembly entry = Assembly.GetEntryAssembly();
			type = entry == null ? null : entry.GetTypes().FirstOrDefault(t => baseType.IsAssignableFrom(t) && !t.IsAbstract);
			if (type == null)
				throw new InvalidOperationException("No program class derived from BackupAssistExceptionCatchingProgram was found.");
			return type;
		}
	}
}
