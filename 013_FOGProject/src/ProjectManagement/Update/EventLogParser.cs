/*
 * Turns an event log into a LogReport that holds a summary line and a text table. ParseLog splits
 * the entries into critical, warning and info lists and picks the summary from whether any
 * critical or warning entries exist. It then builds one ReportGroup per severity, each holding
 * TaskGroups that collect that severity's messages by task. LogReport, ReportGroup and TaskGroup
 * flatten that tree into indented plain text through their ToStringReport methods, joined with
 * newlines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// This class is used for creating information about update results.
    /// </summary>
    public class EventLogParser
    {
        /// <summary>
        /// Null until ParseLog is first called; each call replaces it with a new report, so it only
        /// reflects the latest log.
        /// </summary>
        public LogReport Report { get; set; }

        /// <summary>
        /// Creates reports for each event type from log.
        /// </summary>
        /// <param name="log">Source log.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Necessary to do all required actions in one method.")]
        public void ParseLog(IEventLog log)
        {
            Report = new LogReport();

            // Group log entries by event type.
            var errorEntries = log.Cast<ILogEntry>().Where(entry => entry.Type == EventType.Critical).ToList();
            // The log is enumerated once per severity. An entry whose Type is not Critical,
            // Warning or Info lands in no list, so it is neither counted nor shown.
            var warningEntries = log.Cast<ILogEntry>().Where(entry => entry.Type == EventType.Warning).ToList();
            var infoEntries = log.Cast<ILogEntry>().Where(entry => entry.Type == EventType.Info).ToList();

            SetMainStatus(errorEntries, warningEntries);

            // Fill report table.
            FillLogTable(errorEntries, warningEntries, infoEntries);
        }

        private void SetMainStatus(IEnumerable<ILogEntry> errorEntries, IEnumerable<ILogEntry> warningEntries)
        {
            // Critical entries take precedence over warnings. For example, one critical and five
            // warnings gives NOT_SUCCEEDED, and an empty log gives the no-problems message.
            if (errorEntries.Any())
            {
                Report.MainMessage = Resources.NOT_SUCCEEDED;
            }
            else if (warningEntries.Any())
            {
                Report.MainMessage = Resources.STATUS_SECCESS_WITH_WARNINGS;
            }
            else
            {
                Report.MainMessage = Resources.STATUS_SECCESS_NO_PROBLEMS;
            }
        }

        private void FillLogTable(IEnumerable<ILogEntry> errorEntries, IEnumerable<ILogEntry> warningEntries, IEnumerable<ILogEntry> infoEntries)
        {
            ReportGroup errorGroup = CreateReportGroup(errorEntries);
            // The count fills the template's first placeholder. Each of the three groups is built
            // even when empty, which gives a header with a zero count and no tasks.
            errorGroup.Header = string.Format(Resources.ERROR_COUNT_TEMPLATE, errorEntries.Count());

            ReportGroup warningGroup = CreateReportGroup(warningEntries);
            warningGroup.Header = string.Format(Resources.WARNING_COUNT_TEMPLATE, warningEntries.Count());

            ReportGroup infoGroup = CreateReportGroup(infoEntries);
            infoGroup.Header = string.Format(Resources.INFO_COUNT_TEMPLATE, infoEntries.Count());

            // The order is fixed as errors, warnings, info, and the text output keeps that order.
            Report.ReportItems = new List<ReportGroup> { errorGroup, warningGroup, infoGroup};
        }

        private ReportGroup CreateReportGroup(IEnumerable<ILogEntry> logEntries)
        {
            var reportGroup = new ReportGroup();

            // GroupBy keeps the order in which tasks first appear and the entry order within each
            // task. For example, entries for tasks A, B, A give "A (2)" followed by "B (1)".
            foreach (var taskGroup in logEntries.GroupBy(entry => entry.Task))
            {
                var taskReport = new TaskGroup {TaskName = string.Format("{0} ({1})", taskGroup.Key, taskGroup.Count())};
                reportGroup.TaskReports.Add(taskReport);

                foreach (var entry in taskGroup)
                {
                    taskReport.Messages.Add(entry.Message);
                }
            }

            return reportGroup;
        }
    }

    public class LogReport
    {
        public LogReport()
        {
            this.ReportItems = new List<ReportGroup>();
        }

        public string MainMessage { get; set; }

        public IList<ReportGroup> ReportItems { get; set; }

        public string ConvertReportItemsToString()
        {
            // Each severity group becomes its own block of lines, and the blocks are separated by
            // single newlines.
            return string.Join(Environment.NewLine, this.ReportItems.Select(i => i.ToStringReport()));
        }
    }

    public class ReportGroup
    {
        public ReportGroup()
        {
            this.TaskReports = new List<TaskGroup>();
        }

        public string Header { get; set; }

        public IList<TaskGroup> TaskReports { get; set; }

        public string ToStringReport()
        {
            // A group with no tasks still yields its header followed by a trailing newline.
            return this.Header + Environment.NewLine + string.Join(Environment.NewLine, this.TaskReports.Select(r => r.ToStringReport()));
        }
    }

    public class TaskGroup
    {
        public TaskGroup()
        {
            this.Messages = new List<string>();
        }

        public string TaskName { get; set; }

        public IList<string> Messages { get; set; }

        public string ToStringReport()
        {
            // The task line is indented by one tab and each message by two. For example, task "A
            // (1)" with message "m" gives "\tA (1)", a newline, then "\t\tm".
            return string.Format("\t{0}", this.TaskName) + Environment.NewLine + string.Join(Environment.NewLine, this.Messages.Select(m => "\t\t" + m));
        }
    }
}
