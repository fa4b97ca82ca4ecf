/*
 * Holds a single form control reference and has no behavior.
 */
using System.Windows.Forms;

namespace FOG.Project.Objects
{
    public class FogDeleteControlStrategy
    {
        public Control Control { get; set; }
    }
}
