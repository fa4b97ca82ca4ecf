using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.Building
{
    /// <summary>
    /// An object control for a building 2D runoff object. Moves most of its logic to the base class.
    /// </summary>
    internal sealed class He7BuildingControl : He7RealGeometryAreaControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7BuildingControl"/> class.
        /// </summary>
        /// <param name="fogObject">The fog object.</param>
        /// <param name="groupName">The owning group name.</param>
        /// <param name="objectGroupFactory">The ObjectGroupFactory.</param>
        public He7BuildingControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            // Building names are searched in "Building", while the 2D link searches and selects in
            // "Buildings".
            AddControlStrategy(new FogFindControlStrategy("Name", "Building", btnFindArea));
            AddControlStrategy(new FogDataControlStrategy("Runoff2DToBuilding", FogObjectPropertyType.String, txt2DBuilding));
            AddControlStrategy(new FogFindControlStrategy("Runoff2DToBuilding", "Buildings", btn2DBuildingFind));
            AddControlStrategy(new FogSelectControlStrategy("Runoff2DToBuilding", "Buildings",
                chk2DBuildingSelect));
            // Init must run after the strategies are added so they receive the object's values.
            Init(fogObject);

            UpdateConcentrationControls();

            // Shows the panel with the 2D building link controls.
            PanelLink2DBuildingsVisible = true;
        }
    }
}
