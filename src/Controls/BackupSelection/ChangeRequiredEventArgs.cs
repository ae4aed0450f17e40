using System;

namespace ZalreRa.Controls.BackupSelection
{
    /// <summary>
    /// Sent with the controller's Available*Changed events. The control that shows the list sets
    /// ChangeRequired when refreshing it changed the selection it shows.
    /// </summary>
    public class ChangeRequiredEventArgs : EventArgs
    {
        public delegate void ChangeRequiredEventHandler(object sender, ChangeRequiredEventArgs args);

        public bool ChangeRequired { get; set; }
    }
}
