/*
 * Keeps update log entries in memory in the order they are added, and renders them as a plain-text
 * report grouped by task. AddEntry appends a LogEntry to the shared list. ToReport groups that
 * list by task name. Clear, EntriesCount and enumeration all work on that same list.
 */
namespace FOG.Project.ProjectManagement.Update
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using FOG.Project.ProjectManagement.Update.Abstract;

    #endregion

    public class SimpleEventLog : IEventLog
    {
        #region Nested Types

        public class LogEntry : ILogEntry
        {
            public LogEntry(string task, string message, EventType type)
            {
                Task = task;
                Message = message;
                Type = type;
            }

            #region ILogEntry Members

            public string Task { get; set; }

            public string Message { get; set; }

            public EventType Type { get; set; }
            #endregion
        }

        #endregion

        #region IEventLog Members

        public string ToReport()
        {
            var textBuilder = new StringBuilder();

            var tasksGroups = from entry in m_entries
                              group entry by entry.Task;

            foreach (var taskEntries in tasksGroups)
            {
                // Each task group starts with its quoted name followed by a colon. For example, a
                // task named Copy produces the line "Copy": above its entries.
                textBuilder.AppendLine(String.Format("\"{0}\":", taskEntries.Key));

                // The cast to LogEntry holds because AddEntry is the only code here that adds to
                // the list, and it always adds LogEntry instances.
                foreach (LogEntry entry in taskEntries)
                {
                    // Each entry becomes a tab-indented line with its message and its type in
                    // brackets. For example, message Added and type Info give the line "\tAdded
                    // (Info)".
                    textBuilder.AppendLine(String.Format("\t{0} ({1})", entry.Message, entry.Type.ToString()));
                }
            }

            return textBuilder.ToString();
        }

        public void AddEntry(String task, String message, EventType type)
        {
            m_entries.Add(new LogEntry(task, message, type));
        }

        public void Clear()
        {
            m_entries.Clear();
        }

        public Int32 EntriesCount
        {
            get
            {
                return m_entries.Count;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// This is the single store shared by AddEntry, Clear, EntriesCount, ToReport and the
        /// enumerators. Entries keep their insertion order, and duplicate entries are kept.
        /// </summary>
        private readonly List<ILogEntry> m_entries = new List<ILogEntry>();

        #endregion

        #region IEnumerable<ILogEntry> Members

        public IEnumerator<ILogEntry> GetEnumerator()
        {
            // This returns the List enumerator. Calling AddEntry or Clear while this enumeration
            // is in progress makes the next step of the enumerator throw
            // InvalidOperationException.
            return m_entries.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
