using System;
using WelmeVio.BA.Images;
using WelmeVio.Replicator.TreeReplicator;

namespace ZalreRa.Reporting
{
    /// <summary>
    /// One report line: up to three texts, a result, and the categories (report sections) it
    /// belongs to. A line with no result of its own carries a NONE result, never null.
    /// </summary>
    public class ReportEventArgs : EventArgs
    {
        private readonly string string1;
        private readonly string string2;
        private readonly string string3;
        private readonly Result result;
        private readonly string[] categories;

        /// <summary>
        /// A plain log line in one category, with no second text and no result.
        /// </summary>
        public ReportEventArgs(string string1, string category)
            : this(string1, string.Empty, new string[] { category })
        {
        }

        /// <summary>
        /// A line with no result of its own.
        /// </summary>
        public ReportEventArgs(string string1, string string2, string[] categories)
            : this(string1, string2, new Result(ResultImagesType.NONE), categories)
        {
        }

        public ReportEventArgs(string string1, string string2, Result result, string[] categories)
            : this(string1, string2, string.Empty, result, categories)
        {
        }

        /// <summary>
        /// The outcome becomes the line's result: Completed is Good, Failed is Bad, Cancelled is
        /// Cancel.
        /// </summary>
        public ReportEventArgs(string string1, string string2, TaskOutcome outcome, string[] categories)
            : this(string1, string2, new Result(outcome), categories)
        {
        }

        /// <summary>
        /// A line with a hint in String3: the sections show it with a help icon in place of the
        /// result text.
        /// </summary>
        public ReportEventArgs(string string1, string string2, string string3, Result result, string[] categories)
        {
            this.string1 = string1 ?? string.Empty;
            this.string2 = string2 ?? string.Empty;
            this.string3 = string3 ?? string.Empty;
            this.result = result ?? new Result(ResultImagesType.NONE);
            // Null entries would match no section; they are dropped here.
            this.categories = categories == null
                ? new string[0]
                : Array.FindAll(categories, delegate(string category) { return category != null; });
        }

        public string String1
        {
            get { return this.string1; }
        }

        public string String2
        {
            get { return this.string2; }
        }

        public string String3
        {
            get { return this.string3; }
        }

        public Result Result
        {
            get { return this.result; }
        }

        /// <summary>
        /// A copy, so callers cannot change the line's sections.
        /// </summary>
        public string[] Categories
        {
            get { return (string[])this.categories.Clone(); }
        }
    }
}
