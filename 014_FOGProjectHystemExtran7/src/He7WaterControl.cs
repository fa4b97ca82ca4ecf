/*
 * Editor control for water areas, which adds a strategy that finds Water objects by Name through
 * btnFindArea, then binds the object and refreshes the concentration controls.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7WaterControl : He7RealGeometryAreaControl
    {
        public He7WaterControl(
            IFogObject fogObject,
            string groupName,
            IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            AddControlStrategy(new FogFindControlStrategy(
                                   "Name", "Water", btnFindArea));

            // Init follows AddControlStrategy so the find strategy is bound with the object.
            Init(fogObject);
            UpdateConcentrationControls();
        }
    }
}
