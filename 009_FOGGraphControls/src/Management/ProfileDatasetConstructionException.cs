using System;
using System.Text;

namespace FOG.GraphControls.Management
{
    /// <summary>
    /// The longitudinal profile dataset could not be built from the network or written back. An error
    /// shown without details is a warning with its message alone.
    /// </summary>
    [Serializable]
    public class ProfileDatasetConstructionException : Exception
    {
        public ProfileDatasetConstructionException(string message)
            : base(message)
        {
        }

        public ProfileDatasetConstructionException(string message, Exception innerException)
            : this(message, innerException, false)
        {
        }

        public ProfileDatasetConstructionException(string message, Exception innerException, bool showWithoutDetails)
            : base(message, innerException)
        {
            ShowWithoutDetails = showWithoutDetails;
        }

        public bool ShowWithoutDetails { get; private set; }

        public string AsWarningReport()
        {
            return Message;
        }

        /// <summary>
        /// The message followed by the messages of the causes, one a line.
        /// </summary>
        public string AsErrorReport()
        {
            StringBuilder report = new StringBuilder(Message);
            for (Exception cause = InnerException; cause != null; cause = cause.InnerException)
            {
                if (!string.IsNullOrEmpty(cause.Message))
                    report.AppendLine().Append(cause.Message);
            }
            return report.ToString();
        }
    }
}
