/*
 * Numbers report priorities from High at zero to Low at two.
 */
namespace ZalreRa.Reporting
{
    public enum Priority { High = 0, CauseMinor = 1, Low = 2 }
}
