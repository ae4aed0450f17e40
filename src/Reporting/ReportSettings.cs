using System;
using System.Collections.Generic;

namespace ZalreRa.Reporting
{
    /// <summary>
    /// A whole restore report: the job, when it started, and its lines sorted into sections. Each
    /// line goes into the section of every one of its categories; sections are kept in the order
    /// their category was first seen. The overall result is the worst result of all lines.
    /// </summary>
    /// <example>
    /// ReportSettings report = new ReportSettings(jobName, DateTime.Now);
    /// restoreObject.reportItem += delegate(object sender, ReportEventArgs e) { report.Add(e); };
    /// ...
    /// new ReportForm(report).Show();
    /// </example>
    public class ReportSettings
    {
        private readonly string jobName;
        private readonly DateTime startDateTime;
        private readonly List<SectionSettings> sectionSettings = new List<SectionSettings>();
        private readonly Dictionary<string, SectionSettings> sectionsByCategory = new Dictionary<string, SectionSettings>();
        // Lines can be reported from the restore's worker thread.
        private readonly object sectionsLock = new object();

        public ReportSettings(string jobName, DateTime startDateTime)
        {
            this.jobName = jobName ?? string.Empty;
            this.startDateTime = startDateTime;
        }

        public ReportSettings(string jobName, DateTime startDateTime, IEnumerable<ReportEventArgs> reportLines)
            : this(jobName, startDateTime)
        {
            if (reportLines != null)
            {
                foreach (ReportEventArgs line in reportLines)
                {
                    this.Add(line);
                }
            }
        }

        public string JobName
        {
            get { return this.jobName; }
        }

        public DateTime StartDateTime
        {
            get { return this.startDateTime; }
        }

        /// <summary>
        /// Short date and short time of the start, for the window title.
        /// </summary>
        public string StartTimeString
        {
            get { return this.startDateTime.ToShortDateString() + " " + this.startDateTime.ToShortTimeString(); }
        }

        /// <summary>
        /// The worst result of all sections, so of all lines. NONE for a report with no results.
        /// </summary>
        public Result Result
        {
            get
            {
                List<Result> results = new List<Result>();
                foreach (SectionSettings section in this.SectionSettings)
                {
                    results.Add(section.Result);
                }
                return Result.Worst(results);
            }
        }

        /// <summary>
        /// A copy of the sections in first-seen order.
        /// </summary>
        public IEnumerable<SectionSettings> SectionSettings
        {
            get
            {
                lock (this.sectionsLock)
                {
                    return this.sectionSettings.ToArray();
                }
            }
        }

        /// <summary>
        /// Adds the line to the section of each of its categories, creating missing sections at
        /// the end. A category named twice in one line adds the line once; a line with no
        /// category is in no section.
        /// </summary>
        public void Add(ReportEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            lock (this.sectionsLock)
            {
                List<SectionSettings> added = new List<SectionSettings>();
                foreach (string category in args.Categories)
                {
                    SectionSettings section = this.GetOrAddSection(category);
                    if (!added.Contains(section))
                    {
                        section.Add(args);
                        added.Add(section);
                    }
                }
            }
        }

        /// <summary>
        /// The section of that category, created empty (and placed last) when there is none yet.
        /// </summary>
        public SectionSettings GetOrAddSection(string category)
        {
            lock (this.sectionsLock)
            {
                SectionSettings section;
                if (!this.sectionsByCategory.TryGetValue(category, out section))
                {
                    section = new SectionSettings(category);
                    this.sectionsByCategory.Add(category, section);
                    this.sectionSettings.Add(section);
                }
                return section;
            }
        }
    }
}
