using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Base of the program's dialogs whose texts come from their resources.
    /// </summary>
    public class LocalizableDialog : Form
    {
    }
}
