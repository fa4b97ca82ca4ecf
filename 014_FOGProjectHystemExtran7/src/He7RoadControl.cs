/*
 * Editor control for road areas. It adds a find strategy that searches Road objects by Name
 * through btnFindArea, then runs Init and refreshes the concentration controls.
 */
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7RoadControl : He7RealGeometryAreaControl
    {
        public He7RoadControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            AddControlStrategy(new FogFindControlStrategy("Name", "Road", btnFindArea));
            Init(fogObject);
            UpdateConcentrationControls();
        }
    }
}
