using ESRI.ArcGIS.Framework;
using FOG.Project.Dockables;

namespace Fog.Extension.Dockables
{
    /// <summary>
    /// Utility, that performs registration of docked toolbar classes.
    /// </summary>
    public class DockableWindowRegistry : TypeImplementationRegistry<IDockableWindowDef>
    {
    }
}
