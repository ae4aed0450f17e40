// Stand-in for the framework's WelmeVio.Core.CapabilitiesManagement.CapabilityRegistry: capabilities registered per kind of service.
using System;
using System.Collections.Generic;

namespace WelmeVio.Core.CapabilitiesManagement
{
	/// <summary>The capabilities registered for the service kind T (e.g. loaders of data containers).</summary>
	public static class CapabilityRegistry<T>
	{
		private static readonly List<object> capabilities = new List<object>();

		public static void Register(object capability)
		{
			if (capability == null)
				throw new ArgumentNullException("capability");
			lock (capabilities)
				capabilities.Add(capability);
		}

		/// <summary>
		/// The registered capabilities of type TCapability that filter accepts (all when filter is
		/// null), in registration order; true when there is at least one.
		/// </summary>
		public static bool GetCapabilities<TCapability>(Predicate<TCapability> filter, out ICollection<TCapability> result)
		{
			List<TCapability> found = new List<TCapability>();
			lock (capabilities)
			{
				foreach (object capability in capabilities)
				{
					if (capability is TCapability && (filter == null || filter((TCapability)capability)))
						found.Add((TCapability)capability);
				}
			}
			result = found;
			return found.Count > 0;
		}
	}
}
