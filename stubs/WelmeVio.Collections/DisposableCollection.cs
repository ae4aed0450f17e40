// Stand-in for the framework's WelmeVio.Collections: a list of disposables disposed together, and a disposable action.
using System;
using System.Collections.Generic;

namespace WelmeVio.Collections
{
	public class DisposableCollection<T> : IDisposable where T : IDisposable
	{
		private readonly List<T> items = new List<T>();

		public void Add(T item)
		{
			items.Add(item);
		}

		/// <summary>Disposes every item, last added first, and empties the collection.</summary>
		public void Clear()
		{
			T[] toDispose = items.ToArray();
			items.Clear();
			for (int i = toDispose.Length - 1; i >= 0; i--)
			{
				if (toDispose[i] != null)
					toDispose[i].Dispose();
			}
		}

		public void Dispose()
		{
			Clear();
		}
	}

	/// <summary>Runs an action (with disposing = true) the first time it is disposed.</summary>
	public sealed class DisposeAction : IDisposable
	{
		private Action<bool> action;

		public DisposeAction(Action<bool> action)
		{
			this.action = action;
		}

		public void Dispose()
		{
			Action<bool> toRun = action;
			action = null;
			if (toRun != null)
				toRun(true);
		}
	}
}
