// Stand-in for the framework's WelmeVio.BA.IO.DirectoryPicker.DPTreeView node kinds and display settings.
using System;
using System.Windows.Forms;

namespace WelmeVio.BA.IO.DirectoryPicker.DPTreeView
{
	public enum NodeType { Drive, Folder, File, Server, SystemState }

	/// <summary>
	/// What the tree shows. Only the check boxes change anything here: the tree always shows the
	/// drives and folders (files go to the list), and a catalogue holds no system state or Exchange data.
	/// </summary>
	public class DirectoryPickerDisplayProperties
	{
		public DirectoryPickerDisplayProperties(bool showDrives, bool showFolders, bool showFiles, bool showHiddenFiles, bool showCheckBoxes, bool showSystemState, bool showExchange)
		{
			ShowCheckBoxes = showCheckBoxes;
			ShowSystemState = showSystemState;
		}

		public bool ShowCheckBoxes { get; private set; }

		public bool ShowSystemState { get; set; }
	}

	/// <summary>An Exchange server in the tree, with the date range of its mailbox items. Never created here: no Exchange data is read.</summary>
	public class ExchangeServerNode : TreeNode
	{
		private readonly DateTime minDate;
		private readonly DateTime maxDate;

		public ExchangeServerNode(ExchangeServerInfo serverInfo, DateTime minDate, DateTime maxDate) : base(serverInfo.Name)
		{
			ServerInfo = serverInfo;
			this.minDate = minDate;
			this.maxDate = maxDate;
		}

		public ExchangeServerInfo ServerInfo { get; private set; }

		public DateTime GetMinDate()
		{
			return minDate;
		}

		public DateTime GetMaxDate()
		{
			return maxDate;
		}
	}

	public class ExchangeServerInfo
	{
		public ExchangeServerInfo(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
