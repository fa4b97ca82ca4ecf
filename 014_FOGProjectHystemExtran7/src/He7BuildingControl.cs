/*
 * Edit control for a building object. It binds the building id property to the id text box and
 * ties a find action for building elements to the find-area button, then loads the object and
 * refreshes the concentration controls.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Class represents a building control
    /// </summary>
    internal sealed class He7BuildingControl : He7SiteAreaControl
    {
        public He7BuildingControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            ControlHelpCode = FogHelpCodes.Unknown;
            // The data strategy links the building id column, as the FogBuildingId property type,
            // to txtId.
            AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy(
                                   He7StructureConstants.Buildings.ID, 
                                   FogObjectPropertyType.FogBuildingId, 
                                   txtId));
            AddControlStrategy(new FOG.Project.Objects.FogFindControlStrategy(
                                   He7StructureConstants.Buildings.ID,
                                   He7StructureConstants.Buildings.ELEMENT_NAME, 
                                   btnFindArea));
            
            // Both strategies are added before Init loads fogObject, and
            // UpdateConcentrationControls runs only after that load.
            Init(fogObject);
            UpdateConcentrationControls();
        }
    }
}
