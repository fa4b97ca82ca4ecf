/*
 * Builds one report for each result type in the current result's database, lets the user tick
 * which to make, and returns those. Each report, when executed, opens its own
 * He7NativeResultManager on the stored database path, with the application window as parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Results.TimeSerieViewer;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The reports of the current result: one for each result type its database holds. The user
    /// chooses the reports to make in a check list; cancelling makes none.
    /// </summary>
    class He7ResultReportsManager : FogResultReportsManager
    {
        private readonly IFogResultManager m_resultManager;
        private readonly ApplicationContext m_appContext;

        public He7ResultReportsManager(IFogResultManager resultManager, ApplicationContext appContext)
        {
            m_resultManager = resultManager;
            m_appContext = appContext;
        }

        public override IList<IFogResultReport> SelectReportsToMake()
        {
            // Reports from an earlier call are dropped, so the list holds only the current
            // result's types.
            m_reports.Clear();
            IFogResultName current = m_resultManager.Current;
            if (current == null)
            {
                // With no current result, the cleared and empty list is returned without showing
                // the dialog.
                return m_reports;
            }
            foreach (string resultType in new He7NativeResultManager(current.ResultFile).GetResultTypes())
            {
                m_reports.Add(new He7ResultTypeReport(current, resultType, m_appContext.ApplicationWnd));
            }

            // Items are built in the same order as m_reports and start checked, so the filter
            // below can pair them by index.
            List<CheckableItem> items = m_reports.Select(report => new CheckableItem(report.Name, report.Caption, true)).ToList();
            using (var dialog = new FOGCheckingForm(items) { Text = FOG.Extension.Properties.Resources.RESULT_REPORT_COMMAND })
            {
                // Any close other than OK returns a new empty list, though m_reports still keeps
                // the reports built above.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return new List<IFogResultReport>();
                }
            }
            // Example: with types A, B and C and B unticked, items 0 and 2 are checked, so reports
            // A and C are returned.
            return m_reports.Where((report, index) => items[index].Checked).ToList();
        }

        /// <summary>
        /// The report of one result type of a result database, shown as the result viewer shows it.
        /// </summary>
        private sealed class He7ResultTypeReport : FogResultReport
        {
            private readonly string m_database;
            private readonly IWin32Window m_owner;

            public He7ResultTypeReport(IFogResultName result, string resultType, IWin32Window owner)
            {
                m_database = result.ResultFile;
                m_owner = owner;
                // The result type becomes the report's name, which Execute later activates.
                m_name = resultType;
                m_caption = result.Name + " - " + resultType;
            }

            public override void Execute()
            {
                var nativeResultManager = new He7NativeResultManager(m_database) { ParentWindow = m_owner };
                nativeResultManager.SetActiveResultType(Name, true);
                nativeResultManager.ShowReports();
            }
        }
    }
}
