/*
 * Lists three restore modes: browsing, searching and searching versions.
 */
namespace ZalreRa
{
    public enum RestoreModeType { Browse, Search, VersionsSearch}
}
