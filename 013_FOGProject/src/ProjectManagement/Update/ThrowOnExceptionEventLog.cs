/*
 * Event log that keeps nothing and turns Critical entries into exceptions. AddEntry throws a plain
 * Exception carrying the message for Critical entries and discards every other type. As a result,
 * enumeration is always empty, the report is an empty string, and the count is always zero.
 * Subtasks that log caught failures as Critical therefore stop at the first such failure when this
 * log is used.
 */
namespace FOG.Project.ProjectManagement.Update
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    public class ThrowOnExceptionEventLog : IEventLog
    {
        #region IEnumerable<ILogEntry> Members

        public IEnumerator<ILogEntry> GetEnumerator()
        {
            return Enumerable.Empty<ILogEntry>().GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IEventLog Members

        public string ToReport()
        {
            return String.Empty;
        }

        public void AddEntry(String task, String message, EventType type)
        {
            if (type == EventType.Critical)
            {
                // A null message becomes an empty exception message.
                throw new Exception(message ?? String.Empty);
            }
        }

        public void Clear()
        {
        }

        public Int32 EntriesCount
        {
            get
            {
                return 0;
            }
        }

        #endregion
    }
}
