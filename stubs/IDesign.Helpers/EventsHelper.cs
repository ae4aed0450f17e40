// Stand-in for IDesign's IDesign.Helpers: fires a delegate's targets, on their own UI thread when they need it.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace IDesign.Helpers
{
	public static class EventsHelper
	{
		/// <summary>
		/// Calls each target of <paramref name="del"/> with <paramref name="args"/>. A target that is
		/// a control (ISynchronizeInvoke) needing it is called through Invoke on its thread. A
		/// target's exception is not caught ("unsafe").
		/// </summary>
		public static void UnsafeFire(Delegate del, object[] args)
		{
			if (del == null)
				return;

			foreach (Delegate target in del.GetInvocationList())
			{
				var synchronizer = target.Target as ISynchronizeInvoke;
				try
				{
					if (synchronizer != null && synchronizer.InvokeRequired)
						synchronizer.Invoke(target, args);
					else
						target.DynamicInvoke(args);
				}
				catch (TargetInvocationException e) when (e.InnerException != null)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}
}
