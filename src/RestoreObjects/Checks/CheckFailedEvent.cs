/*
 * Describes a failed check on a source for whoever receives these event args: the source info,
 * which check failed, and the restore objects paired with selections reported as missing. Problem,
 * Info and Response can be set after construction, so a receiver can write a Response back into
 * the same args object. CheckFailedEvent has no members.
 */
using System;
using System.Collections.Generic;
using ZalreRa.Sources;
using WelmeVio.Traverser.BackupSelections;

namespace ZalreRa.RestoreObjects.Checks
{
    public class CheckFailedEvent
    {
        public CheckFailedEvent()
        {
        }
    }

    public class CheckFailedEventArgs : EventArgs
    {
        SourceInfo info;
        private ResponseType response;
        private CheckType problem;
        /// <summary>
        /// Starts as an empty list, so MissingSelections never returns null, even after the
        /// two-argument constructor.
        /// </summary>
        private List<KeyValuePair<ISingleBackupRestoreObject, WelmeVio.Traverser.BackupSelections.ITraverserSelection>> missingSelections = new List<KeyValuePair<ISingleBackupRestoreObject, ITraverserSelection>>();

        public CheckFailedEventArgs(SourceInfo info, CheckType problem)
        {
            this.info = info;
            this.problem = problem;
        }

        public CheckFailedEventArgs(SourceInfo info, List<KeyValuePair<ISingleBackupRestoreObject, ITraverserSelection>> missingSelections, CheckType problem):
            this(info, problem)
        {
            // A null argument keeps the empty default list rather than storing null.
            if (missingSelections != null)
                this.missingSelections = missingSelections;
        }

        public List<KeyValuePair<ISingleBackupRestoreObject, ITraverserSelection>> MissingSelections
        {
            // Hands out the stored list itself, so changes made through it show up in these args.
            get { return missingSelections; }
        }

        public SourceInfo Info
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// Neither constructor sets response, so it holds the enum's default until assigned.
        /// </summary>
        public ResponseType Response 
        {
            get { return response; }
            set { response = value; }
        }

        public CheckType Problem
        {
            get { return problem; }
            set { problem = value; }
        }

    }
}
