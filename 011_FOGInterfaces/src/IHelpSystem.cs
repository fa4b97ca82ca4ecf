using System.Windows.Forms;

namespace FOG.Interfaces
{
    /// <summary>
    /// A component class that implements the Help support for the application.
    /// </summary>
    public interface IHelpSystem
    {
        /// <summary>
        /// Required for configuration.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Shows the help TOC.
        /// </summary>
        void ShowContent();

        /// <summary>
        /// Given a help topic and parent control, will show the topic.  
        /// </summary>
        /// <param name="parent">The parent control.</param>
        /// <param name="topicId">The topic identifier.</param>
        void ShowTopic(Control parent, FogHelpCodes topicId);
    }
}
