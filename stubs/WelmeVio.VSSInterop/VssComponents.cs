// Stand-in for the framework's WelmeVio.VSSInterop components: what a VSS writer reports of a restored component (no VSS here).
using System;

namespace WelmeVio.VSSInterop
{
	public enum VssSuccessStatus
	{
		Succeeded,
		Failed,
		Unknown
	}

	/// <summary>The VSS writer a component belongs to.</summary>
	public class WriterMetadata
	{
		public WriterMetadata(string displayWriterName)
		{
			DisplayWriterName = displayWriterName;
		}

		public string DisplayWriterName { get; private set; }
	}

	/// <summary>One component of a VSS writer: its logical path, name and caption.</summary>
	public class ComponentInfo
	{
		public ComponentInfo(string logicalPath, string name, string caption)
		{
			LogicalPath = logicalPath ?? string.Empty;
			Name = name ?? string.Empty;
			Caption = caption ?? string.Empty;
		}

		public string LogicalPath { get; private set; }

		public string Name { get; private set; }

		public string Caption { get; private set; }
	}

	public class VssComponentVisitorArgs : EventArgs
	{
		public VssComponentVisitorArgs(VssSuccessStatus status, ComponentInfo componentInfo, WriterMetadata writerMetadata)
		{
			Status = status;
			ComponentInfo = componentInfo;
			WriterMetadata = writerMetadata;
		}

		public VssSuccessStatus Status { get; private set; }

		public ComponentInfo ComponentInfo { get; private set; }

		public WriterMetadata WriterMetadata { get; private set; }
	}

	public static class ComponentUtil
	{
		/// <summary>The component's full name (logical path and name, e.g. "Databases\Main"); caption is its display caption.</summary>
		public static string GetComponentName(ComponentInfo info, out string caption)
		{
			caption = info.Caption;
			return info.LogicalPath.Length == 0 ? info.Name : info.LogicalPath.TrimEnd('\\') + "\\" + info.Name;
		}
	}
}
