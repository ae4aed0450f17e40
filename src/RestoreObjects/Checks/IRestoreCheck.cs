/*
 * Declares a check run against a Restorer that gives a result and a message.
 */
using WelmeVio.Restore;

namespace ZalreRa.RestoreObjects.Checks
{
    public interface IRestoreCheck
    {
        CheckType CheckType { get;}

        ZalreRa.Reporting.Result PerformCheck(Restorer restorer);

        string ResultMessage { get; }
    }
}
