using System;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class provides the storage of recently used dialog dimensions.
    /// </summary>
    public class FogRecentDialogDimensions : IFogRecentDialogDimensions
    {
        private readonly IFogUser m_user;

        private const string RECENT_DIALOG_DIMENSIONS_TASK_ID = "Recent dialog dimensions";

        public FogRecentDialogDimensions(IFogUser user)
        {
            m_user = user;
        }

        /// <summary>
        /// This method gets the recently used dialog dimensions for the individual task.
        /// </summary>
        /// <param name="individualTask">The individual task.</param>
        /// <returns>A tuple which describes the lastly used dialog dimensions.</returns>
        public Tuple<int, int> LastUsedDialogDimension(string individualTask)
        {
            // Values are read from user settings under a fixed group name, keyed by task.
            string dimensionTextValue = m_user.GetValue(RECENT_DIALOG_DIMENSIONS_TASK_ID, individualTask, null);
            if (string.IsNullOrEmpty(dimensionTextValue))
            {
                return null;
            }
            try
            {
                // Accepts a stored tuple text such as "(800, 600)", which becomes 800 and 600.
                dimensionTextValue = dimensionTextValue.Replace("(", string.Empty).Replace(")", string.Empty).Replace(" ", string.Empty);
                string[] dimensioningPair = dimensionTextValue.Split(',');
                return new Tuple<int, int>(int.Parse(dimensioningPair[0]), int.Parse(dimensioningPair[1]));
            }
            catch (Exception)
            {
                // Malformed, truncated or overflowing values give null, like a missing entry, so
                // callers fall back to default sizes.
                return null;
            }
        }

        /// <summary>
        /// This method sets the recently used dialog dimensions for an individual task.
        /// </summary>
        /// <param name="individualTask">The task for which to store the dimensions.</param>
        /// <param name="dimensions">The dimensions of the interface.</param>
        public void SetLastUsedDialogDimensions(string individualTask, Tuple<int, int> dimensions)
        {
            // The tuple is stored as given; LastUsedDialogDimension expects its text form "(width,
            // height)".
            m_user.SetValue(RECENT_DIALOG_DIMENSIONS_TASK_ID, individualTask, dimensions);
        }
    }
}
