/*
 * Accumulates executed profile commands into one journal entry. OnCommandExecuted appends each
 * command's name and counts assignment and interpolation commands. FlushToString builds the entry
 * from that state and then clears it, so each flush covers only the commands since the previous
 * flush.
 */
using FOG.Interfaces;
using FOG.Project.Profile.Commands.Assign;
using FOG.Project.Profile.Commands.Interpolate;
using FOG.Common;

namespace FOG.Project.Profile.Commands
{
    public class CommandExecutionLog
    {
        private int m_assignmentOperationCount;
        private int m_interpolationOperationCount;
        private string m_commandNameList = string.Empty;

        #region ћетоды, обращающиес€ к событи€м
        public void OnCommandExecuted(ILongitudalProfileCommand command)
        {
            // Names are joined with no separator, so two commands produce one run-together string.
            m_commandNameList += command.Name;
            if (command is AssignInProfileCommand)
            {
                m_assignmentOperationCount++;
            }
            if (command is InterpolateInProfileCommand)
            {
                m_interpolationOperationCount++;
            }
        }
        #endregion
        
        #region —брос Log'а команд
        /// <summary>
        /// —сброс журнала команд в виде строки.
        /// </summary>
        /// <returns> ќчередна€ запись в журнале команд </returns>
        public string FlushToString()
        {
            string result;
            // With two assignments and one interpolation the sum is 3, so a count summary is
            // returned. With one counted command or none, the joined names are returned, and these
            // include commands of any other type.
            if (m_assignmentOperationCount + m_interpolationOperationCount > 1)
            {
                result = FOG.Common.Properties.Resources.LP_ASSSIGN + m_assignmentOperationCount +
                         " " + FOG.Common.Properties.Resources.LP_INTERPOLATE + m_interpolationOperationCount;
            }
            else
            {
                result = m_commandNameList;
            }
            // The counters and names are reset only here, so the same commands never appear in two
            // entries.
            m_assignmentOperationCount = 0;
            m_interpolationOperationCount = 0;
            m_commandNameList = string.Empty;
            return result;
        }
        #endregion
    }
}
