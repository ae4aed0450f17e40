/*
 * Declares a source of a restore object that reports its mode, whether restore is allowed, and
 * selection changes.
 */
using System;

namespace ZalreRa.RestoreObjects
{
    public interface IProvideRestoreObject
    {
        RestoreModeType RestoreModeType { get; }

        IRestoreObject GetRestoreObject();

        bool IsRestoreAllowed { get;  }

        event EventHandler SelectionsChanged;
    }
}
