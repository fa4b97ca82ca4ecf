using System.Windows.Forms;

namespace FOG.Project.Objects
{
    /// <summary>
    /// Binds a find control to an element; GroupName names that element.
    /// </summary>
    public class FogFindControlStrategy : FogNamedControlStrategy
    {
        public FogFindControlStrategy(string name, string groupName, Control control)
            : base(name)
        {
            GroupName = groupName;
            Control = control;
        }

        /// <summary>
        /// Name of elememnt in <see cref="IFogStructure"/>.
        /// This is also name of control that must be found in form for current element.
        /// </summary>
        public string GroupName { get; set; }

        public Control Control { get; set; }
    }
}
