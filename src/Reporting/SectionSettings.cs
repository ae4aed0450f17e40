using System.Collections;
using System.Collections.Generic;

namespace ZalreRa.Reporting
{
    /// <summary>
    /// The content of one report section: its category (the section title), its rows in the order
    /// they were added, and a result that is the worst of the rows' results.
    /// </summary>
    public class SectionSettings
    {
        private readonly string category;
        private readonly ArrayList reportEventArgs = new ArrayList();

        public SectionSettings(string category)
        {
            this.category = category;
        }

        public string Category
        {
            get { return this.category; }
        }

        /// <summary>
        /// The rows, each a ReportEventArgs. The sections cast every element to ReportEventArgs.
        /// </summary>
        public ArrayList ReportEventArgs
        {
            get { return this.reportEventArgs; }
        }

        /// <summary>
        /// The worst result of the rows, worked out on each read. NONE when no row has a result,
        /// which hides the section's result badge.
        /// </summary>
        public Result Result
        {
            get
            {
                List<Result> results = new List<Result>();
                foreach (ReportEventArgs args in this.reportEventArgs)
                {
                    results.Add(args.Result);
                }
                return Result.Worst(results);
            }
        }

        public void Add(ReportEventArgs args)
        {
            if (args != null)
            {
                this.reportEventArgs.Add(args);
            }
        }
    }
}
