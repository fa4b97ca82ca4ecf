/*
 * Provides the editing control for green areas. It adds a search strategy on the Name field of the
 * Green group, bound to the inherited area-find button. It then initializes itself from the object
 * and refreshes the concentration controls.
 */
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.Objects.RunoffSource;

using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7GreenControl : He7RealGeometryAreaControl
    {
        public He7GreenControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            // Base controls
            AddControlStrategy(new FogFindControlStrategy("Name", "Green", btnFindArea));
            // Initiazing
            Init(fogObject);
            // Called after Init(fogObject), once the control is bound to the object.
            UpdateConcentrationControls();
        }
    }
}
