namespace ZalreRa.Reporting
{
    /// <summary>
    /// Category names of the report sections that ReportForm holds itself. They match the sections
    /// by exact string, so they must not be localized.
    /// </summary>
    public static class ReportCategoryType
    {
        /// <summary>
        /// The errors and warnings section (ErrorsWarningsSection). Same text as its designer default.
        /// </summary>
        public const string ErrorsWarnings = "Errors and warnings";

        /// <summary>
        /// The process section at the bottom of ReportForm.
        /// </summary>
        public const string Process = "Process";
    }
}
