using System;
using WelmeVio.Restore;

namespace ZalreRa.RestoreObjects
{
    /// <summary>
    /// Raised when a job's restorer was replaced or changed (e.g. given a new destination), so
    /// listeners can read its tasks and options again.
    /// </summary>
    public class RestorerChangedEventArgs : EventArgs
    {
        private Restorer restorer;

        public RestorerChangedEventArgs(Restorer restorer)
        {
            this.restorer = restorer;
        }

        public Restorer Restorer
        {
            get { return restorer; }
        }
    }
}
