// Stands in for the maker's library Evdania.Gui.Controls (class EvdaniaHelp and its topic ids).
using System.IO;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>Help topics of the sewer-network program's help file.</summary>
    public enum EvdaniaHelpTopicId_HystemExtran
    {
        ExportKosim7Kdtx = 7100
    }

    /// <summary>
    /// Opens the program help at a topic. HelpFile names the help file; while it is not set or
    /// missing, only LastTopic records what was asked for.
    /// </summary>
    public static class EvdaniaHelp
    {
        public static string HelpFile { get; set; }

        public static int? LastTopic { get; private set; }

        public static void ShowHelp(EvdaniaHelpTopicId_HystemExtran topic)
        {
            LastTopic = (int)topic;
            if (!string.IsNullOrEmpty(HelpFile) && File.Exists(HelpFile))
            {
                Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, ((int)topic).ToString());
            }
        }
    }
}
