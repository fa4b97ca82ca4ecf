/*
 * Summarizes parameter-set loading errors for reporting: only sets flagged as errors become
 * entries, each counting its row errors across all datasets and noting whether every one is a
 * NotUniqueIdException. A separate solution object holds the chosen solution type, defaulting to
 * Rename.
 */
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using System.Linq;
namespace FOG.Project.SpecificObjects.Parameters.Errors
{
    class LoadingErrorsReport
    {
        public LoadingErrorsReport(IFogParameterSetLoadingError[] errors)
        {
            // All is true on an empty sequence, so a failed set with zero row errors gets
            // ItemCount 0 and OnlyDuplicates true.
            LoadingErrors = errors.Where(e => e.IsError).Select(e => new LoadingErrorsReportEntry(e.ParameterSetName)
            {
                ItemCount = e.DatasetLoadingErrors.SelectMany(dsErr => dsErr.Errors).Count(),
                OnlyDuplicates = e.DatasetLoadingErrors.SelectMany(dsErr => dsErr.Errors)
                .All(rowErr => rowErr.LoadingException is NotUniqueIdException),
            }).ToArray();
        }

        public LoadingErrorsReportEntry[] LoadingErrors { get; private set; }
    }
    class LoadingErrorsReportEntry
    {
        public LoadingErrorsReportEntry(string parameterSetName)
        {
            this.ParameterSetName = parameterSetName;
        }

        public string ParameterSetName { get; private set; }

        public bool OnlyDuplicates { get; set; }

        public int ItemCount { get; set; }
    }
    class LoadingErrorsReportSolution
    {
        public LoadingErrorsReportSolution()
        {
            // Rename stays the solution until a caller sets SolutionType.
            this.SolutionType = LoadingErrorsReportSolutionType.Rename;
        }

        public LoadingErrorsReportSolutionType SolutionType { get; set; }
    }
}
