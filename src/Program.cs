/*
 * Entry point of the restore console. Main sets COM security, visual styles, remoting channels and
 * the shared daemon proxies (no-op invokers for logging and commands, IPC invokers for volume and
 * daemon calls) before starting the UI thread and waiting for it. The exception handler logs every
 * reported exception and silently drops three known GDI+ and window-handle messages. It passes
 * anything else to the base handler and shows an ExceptionPopup when the object is an Exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WelmeVio.BackupAssist;
using WelmeVio.Commands.Common;
using WelmeVio.VSSInterop;
using WelmeVio.Daemons;
using WelmeVio.BA.Daemons;
using WelmeVio.IO.Remoting;
using WelmeVio.Commands.Remoting;

namespace ZalreRa
{
	public class Program : BackupAssistExceptionCatchingProgram
	{
		private string[] args;

		private static void Main(string[] args)
		{
			ComSecurity.InitializeSecurity();

			Application.EnableVisualStyles();
			// Both calls come before any window is created, because
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.SetCompatibleTextRenderingDefault(false);

			WelmeVioDaemonRemotingConfiguration.SetupRemotingAsClientWithChannels();
			BADaemonRemotingConfiguration.SetupRemotingAsClientWithChannels();

			WelmeVio.Daemons.StandardLogging.StandardLoggingDaemonProxy.SetInstance(new NoOpCommandInvoker());
			WelmeVio.Daemons.StandardLogging.StandardLoggingDaemonProxy.UseServer = true;

			VolumeRemotingProxy.SetInstance(new RemoteCommandInvoker(
				new IpcConnectionSpecification(),
				connection => VolumeRemotableCommandInvoker.CreateInstance(connection)
				));

			WelmeVio.BA.Daemons.Core.FlexibleBADaemonProxy.SetInstance(new WelmeVio.BA.Daemons.Core.BADaemonCommandInvoker(new IpcConnectionSpecification()), false);
			WelmeVio.BA.BackupEngines.Daemons.Core.FlexibleMailboxDaemonProxy.SetInstance(new WelmeVio.BA.Daemons.Core.BADaemonCommandInvoker(new IpcConnectionSpecification()), false);

			CommandDaemonProxy.SetInstance(new NoOpCommandInvoker());
			WelmeVio.BA.BackupEngines.Daemons.Core.BADaemonProxy.SetInstance(new WelmeVio.BA.Daemons.Core.BADaemonCommandInvoker(new IpcConnectionSpecification()));

			// Main blocks until the UI thread ends.
			RunInThread(args).Join();
		}

		/// <summary>
		/// Builds the ApplicationForm with the given arguments without running Main's setup.
		/// </summary>
		public static Form GetMainForm(params string[] args)
		{
			return (new Program(args)).CreateMainForm();
		}

		public string[] Args
		{
			get { return args; }
		}

		public Program(string[] args)
		{
			this.args = args;
		}

		protected override void HandleException(ExceptionCatchMethod method, string exceptionTypeDescription, object exceptionObject)
		{
			// A thrown object that is not an Exception leaves e null. It is still logged and
			// passed to the base handler, but no popup is shown.
			Exception e = exceptionObject as Exception;

			try
			{
				WelmeVio.Logging.EventLog.LogError(WelmeVio.Logging.ErrorLevel.Error, "exceptions", "401", "possible exception being handled", e);
			}
			catch 
			{
				// ignore logging failures here...
			}

#pragma warning disable 162
			// Pulling apart exceptions here to avoid showing the internal error popup when there's not much we can do about the situation.
			if (e != null && e.Message != null)
			{
				// These checks match message text only. A match returns before the base handler
				// and the popup run.
				if (e.Message.Contains("Object is currently in use elsewhere"))
				{
					return;
				}

                if (e.Message.Contains("A generic error occurred in GDI+"))
                {
                    return;
                }

                if (e.Message.Contains("Error creating window handle"))
                {
                    return;
                }
			}
#pragma warning restore 162

			base.HandleException(method, exceptionTypeDescription, exceptionObject);

			if (e == null)
			{
			    return;
			}

			using (WelmeVio.BackupAssist.Diagnostics.UI.ExceptionPopup ExceptionPopup = new WelmeVio.BackupAssist.Diagnostics.UI.ExceptionPopup(e))
			{
			    ExceptionPopup.ShowDialog();
			}

		}

		protected override System.Windows.Forms.Form CreateMainForm()
		{
			return new ApplicationForm(this.Args);
		}
	}
}
