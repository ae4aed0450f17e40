using System;
using System.Collections.Generic;

namespace ZalreRa.Controls
{
    /// <summary>
    /// What a search of all loaded backups looks for. Each group of criteria counts only when its
    /// Are...Criteria flag is set; the wildcard always applies.
    /// </summary>
    public class SearchCriteria
    {
        /// <summary>
        /// Matches every file.
        /// </summary>
        public const string AllFiles = "*";

        private string wildCard = AllFiles;
        private List<string> jobNames = new List<string>();

        /// <summary>
        /// All files, every job, any date and any size.
        /// </summary>
        public SearchCriteria()
        {
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
            MinSize = -1;
            MaxSize = -1;
        }

        public SearchCriteria(string wildCard)
            : this()
        {
            WildCard = wildCard;
        }

        /// <summary>
        /// * and ? wildcards. A pattern without a folder separator is matched against the file
        /// name, one with a separator against the whole path. Empty or null means all files.
        /// </summary>
        public string WildCard
        {
            get { return wildCard; }
            set { wildCard = String.IsNullOrEmpty(value) ? AllFiles : value; }
        }

        /// <summary>
        /// The backup jobs to search when AreJobCriteria is set, matched exactly.
        /// </summary>
        public List<string> JobNames
        {
            get { return jobNames; }
            set { jobNames = value ?? new List<string>(); }
        }

        /// <summary>
        /// Earliest file modification time, inclusive. Used when AreDateCriteria is set.
        /// </summary>
        public DateTime MinDate { get; set; }

        /// <summary>
        /// Latest file modification time, inclusive. Used when AreDateCriteria is set.
        /// </summary>
        public DateTime MaxDate { get; set; }

        /// <summary>
        /// Smallest file size in bytes, inclusive; -1 means no lower bound. Used when
        /// AreSizeCriteria is set.
        /// </summary>
        public long MinSize { get; set; }

        /// <summary>
        /// Largest file size in bytes, inclusive; -1 means no upper bound. Used when
        /// AreSizeCriteria is set.
        /// </summary>
        public long MaxSize { get; set; }

        public bool AreJobCriteria { get; set; }

        public bool AreDateCriteria { get; set; }

        public bool AreSizeCriteria { get; set; }
    }
}
