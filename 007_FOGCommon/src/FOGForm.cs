using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Base of the program's own windows shown by commands over the host window.
    /// </summary>
    public class FOGForm : Form
    {
    }
}
