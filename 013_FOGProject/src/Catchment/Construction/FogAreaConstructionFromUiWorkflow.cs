/*
 * Creates a new runoff area from a geometry drawn in the UI. CanCreateArea allows creation only
 * when the first area type of the selected group has a feature class with a map layer.
 * CreateNewAreaFromUi copies the auto-assign options from the extension's project settings onto
 * the catchment creator and creates the catchment with default construction parameters. It then
 * passes the new OID to the OnNewAreaCreated hook. Extension must be set before creating, because
 * the settings are read through it.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.Catchment.Construction
{
    public class FogAreaConstructionFromUiWorkflow : IFogAreaConstructionFromUiWorkflow
    {
        public FogAreaConstructionFromUiWorkflow(IFogStructure structure)
        {
            Structure = structure;
        }

        public IFogStructure Structure { get; private set; }

        public IBelnoTra Extension { get; set; }

        private IFogSettingsManager Settings { get { return Extension.Options; } }

        protected IFogCatchmentCreator CatchmentCreator
        {
            get { return Structure.Catchment.CatchmentEditor.Creator; }
        }

        public virtual bool CanCreateArea
        {
            get { return IsAreaTypeConnectedToMapAndDatabase(Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup); }
        }

        /// <summary>
        /// Returns false for a null area type, a missing element, an element that is not a feature
        /// class, or one without a feature layer.
        /// </summary>
        protected static bool IsAreaTypeConnectedToMapAndDatabase(IFogRunoffSourceAreaType areaType)
        {
            if (areaType == null)
            {
                return false;
            }
            IFogElement area = areaType.Element;
            return area != null && area.IsFeatureClass && area.ESRIFeatureLayer != null;
        }

        public void CreateNewAreaFromUi(IGeometry geometry)
        {
            // These are copied on every call, so a change in the project settings applies to the
            // next area drawn.
            CatchmentCreator.AutoAssignCatchmentsAfterCreating = Settings.ProjectSettings.AutoAssignCatchmentsAfterCreating;
            CatchmentCreator.AutoAssignDistance = Settings.ProjectSettings.AutoAssignDistance;

            var oid = CatchmentCreator.CreateCatchment(geometry, new FogAreaConstructionParameters());
            OnNewAreaCreated(oid);
        }

        /// <summary>
        /// Override point that runs after each creation and receives the new area's OID; it does
        /// nothing here.
        /// </summary>
        protected virtual void OnNewAreaCreated(int areaOid)
        {
        }
    }
}
