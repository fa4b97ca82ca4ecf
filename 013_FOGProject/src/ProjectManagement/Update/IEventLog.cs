/*
 * An enumerable log of task messages with severity that can be counted, cleared and rendered as a
 * report.
 */
using System.Collections.Generic;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IEventLog : IEnumerable<ILogEntry>
    {
        string ToReport();

        void AddEntry(string task, string message, EventType type);

        void Clear();

        int EntriesCount { get; }
    }
}
