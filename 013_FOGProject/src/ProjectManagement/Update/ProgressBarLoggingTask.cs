using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Represents abstract update task that can stepped via progress bar and logged.
    /// </summary>
    public abstract class ProgressBarLoggingTask
    {
        /// <summary>
        /// Gets or sets the indicator that operation is running correctly.
        /// </summary>
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Gets or sets the log that informs about the process of performing tasks.
        /// </summary>
        public IEventLog Log { get; set; }

        /// <summary>
        /// A log passed in from outside is kept, so callers can collect entries across several
        /// runs.
        /// </summary>
        protected void InitializeLogByDefaultIfNull()
        {
            if (this.Log == null)
            {
                this.Log = new SimpleEventLog();
            }
        }
    }
}
