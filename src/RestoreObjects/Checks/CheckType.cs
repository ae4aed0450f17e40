/*
 * Lists the kinds of restore check; each Description attribute holds its display text, and None
 * stands for no check.
 */
using WelmeVio.Globalization;

namespace ZalreRa.RestoreObjects.Checks
{
    [LocalizedSetting]
    public enum CheckType
    {
        [Description("None")]
        None,
        [Description("Backup location connection")]
        BackupLocationConnection,
        [Description("Catalogue detection")]
        CatalogueMissing,
        [Description("Password")]
        PasswordRequired
    }
}
