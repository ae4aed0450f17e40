
/*
 * Declares the handler signature for events that report a failed check.
 */
namespace ZalreRa.RestoreObjects.Checks
{
    public delegate void CheckFailedEventHandler(object sender, CheckFailedEventArgs args);
}
