/*
 * Sets the surface level of selected manholes equal to the terrain level, working only from a map
 * selection. DoInMapSelection looks up the manhole element, validates it through the base class,
 * asks for an assignment mode, and then runs the adjustment inside an edit session. The
 * longitudinal profile route is not supported.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Assign;
using FOG.Project.HystemExtran7.Properties;
using System;
 
namespace FOG.Project.HystemExtran7.Network.Assign
{
    internal class He7ManholeSurfaceLevelToGroundLevelAssignerWorkflow
        : AssignerWorkflow
    {
        #region Constructor

        public He7ManholeSurfaceLevelToGroundLevelAssignerWorkflow(IFogProject project,
                                                                        ApplicationContext context)
            : base(project, context)
        { }

        #endregion

        #region Protected Interface

        protected override ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow)
        {
            // Callers in the longitudinal profile get a NotImplementedException instead of a
            // result.
            throw new NotImplementedException(Resources.FUNCTION_NOT_IMPLEMENTED_IN_LS);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            IFogElement manholeElement = base.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            base.ValidateManholeToTerrainAssignment(manholeElement);

            AssignmentMode mode = base.GetAssignmentMode().AssignmentMode;

            // With mode None, null is returned before any edit session opens, so callers must
            // handle a null result.
            if (mode == AssignmentMode.None)
                return null;

            // The adjuster passed in by the base class must implement IHe7AdjustLevels, or the
            // cast throws an InvalidCastException.
            return base.UpdateLevelsWithinEditSession(levelAdjuster =>
                ((IHe7AdjustLevels)levelAdjuster).
                    AdjustManholeSurfaceLevelToGroundLevel(operationCaption, mode),
                Resources.SURFACE_LEVEL_EQUAL_TO_TERRAIN_LEVEL);
        }

        protected override void ValidateGeneralManholeAssignment(IFogElement manholeElement)
        {
            // An empty manhole selection throws NotApplicableDataException, so nothing is
            // adjusted.
            if (!CartoUtils.HasNotEmptySelection(manholeElement.ESRIFeatureLayer))
            {
                throw new NotApplicableDataException(Resources.NO_MANHOLES_SELECTED);
            }
        }

        #endregion
    }
}
