/*
 * Declares a report section with a category and the settings it accepts.
 */
using System.ComponentModel;

namespace ZalreRa.Reporting
{
    public interface IReportSection
    {
        string Category
        {
            get;
            set;
        }

        void SetSettings(SectionSettings settings);
    }
}
