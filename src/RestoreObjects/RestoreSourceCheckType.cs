/*
 * Lists the outcomes a restore source check can report.
 */
namespace ZalreRa.RestoreObjects
{
    public enum RestoreSourceCheckType { Unknown, Success, FileDateMismatch, FilesNotFound}
}
