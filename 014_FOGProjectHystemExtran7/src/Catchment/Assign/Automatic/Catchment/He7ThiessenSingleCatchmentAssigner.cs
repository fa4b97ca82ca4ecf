/*
 * Assigns inlets to one existing catchment by Thiessen polygons. DoAssign takes the catchment's
 * name and a border from ConnectionPoints, and stops when that border is missing or has zero area.
 * Otherwise it wraps the catchment in a description that keeps the original selection flag. It
 * then narrows the connection points to sewer-type-compatible ones inside the border and passes
 * them, with the description and the shared NewCatchments list, to
 * He7ThiessenPolygonsAssignerForCatchments.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal sealed class He7ThiessenSingleCatchmentAssigner : He7SingleCatchmentAssigner, IHe7ThiessenSingleCatchmentAssigner
    {
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Bundles the values DoAssign gathers for one catchment so they reach the polygon assigner
        /// as one argument.
        /// </summary>
        sealed class ThiessenPolygonsAssignContext
        {
            public  IFogElement CatchmentElement { get; set; }
            public  He7CatchmentDescription CurrentCatchment { get; set; }
            public  ESRI.ArcGIS.Geometry.IPolygon ConnectionPointsBoundary { get; set; }
            public  IList<He7CatchmentDescription> CatchmentsCollection { get; set; }
        }

        public He7CatchmentDescriptionFactory CatchmentDescriptionFactory { get; set; }

        public bool IsOrigiallySelected { get; set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        /// <summary>
        /// Stricter than the united-area check: an existing inlet always blocks reassignment, as
        /// there is no option to break connections here.
        /// </summary>
        public override bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedAssignments)
        {
            var currentAssignment = CatchmentDataset.ReadAssignment(areaRow);
            if (!overwriteLockedAssignments && currentAssignment.Locked)
                return false;
            return string.IsNullOrEmpty(currentAssignment.InletId);
        }

        protected override void DoAssign()
        {
            var catchmentName = (string)GdbUtils.GetRowValue(CatchmentFeature, m_catchmentIdField.ESRIIndex);
            var newBorder = ConnectionPoints.GetGeometryForConnectionPoints(CatchmentFeature);
            // A missing or zero-area border ends the call with no description created and nothing
            // added to NewCatchments.
            if (GeometryUtils.IsNullOrEmpty(newBorder) || ((ESRI.ArcGIS.Geometry.IArea)newBorder).Area == 0)
            {
                return;
            }
            var catchmentDescription = CatchmentDescriptionFactory.CreateExistingArea(CatchmentFeature, catchmentName, newBorder, CatchmentElement);
            catchmentDescription.Selected = IsOrigiallySelected;
            // The filter is prepared for this border just before Search opens the cursor over it.
            ConnectionPoints.PrepareSewerTypeCompatibleFilter(newBorder);
            // The cursor is disposed after the polygon assigner returns, so it must finish reading
            // within that call.
            using (var connectionPoints = ConnectionPoints.Search())
            {
                var thiessenPolygonAssignContext = new ThiessenPolygonsAssignContext
                                                   {
                                                       CurrentCatchment = catchmentDescription,
                                                       CatchmentsCollection = NewCatchments,
                                                       CatchmentElement = CatchmentElement,
                                                       ConnectionPointsBoundary = (ESRI.ArcGIS.Geometry.IPolygon)newBorder
                                                   };
                AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext, connectionPoints);
            }
        }

        private void AutomaticAssignByThiessenPolygons(ThiessenPolygonsAssignContext thiessenPolygonAssignContext, FOGCursor connectionPointFeatureCursor)
        {
            var assigner = new He7ThiessenPolygonsAssignerForCatchments(Structure)
                           {
                               AreaFeatureClass = thiessenPolygonAssignContext.CatchmentElement.ESRIFeatureClass,
                               ConnectionPointElement = ConnectionPointElement,
                               AreaDescriptionCollection = thiessenPolygonAssignContext.CatchmentsCollection,
                               ConnectionPointsBoundary = thiessenPolygonAssignContext.ConnectionPointsBoundary,
                               ProgressDialog = ProgressDialog,
                               AuxiliaryProgressBar = AuxiliaryProgressBar
                           };

            // Lets the Windows Forms message loop process pending events, such as repaints, before
            // the long-running assignment starts.
            System.Windows.Forms.Application.DoEvents();
            try
            {
                using (new WaitCursorHelper().Start(true))
                {
                    // A catchment without an ID shows as empty parentheses in the message.
                    var catchmentName = thiessenPolygonAssignContext.CurrentCatchment.ID ?? string.Empty;
                    AuxiliaryProgressBar.Message = Resources.DATA_PREPARING + " (" + catchmentName + ")";
                    assigner.AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext.CurrentCatchment, connectionPointFeatureCursor);
                }
            }
            finally
            {
                // Runs even when assignment throws, so the auxiliary bar is hidden and its message
                // cleared for the next catchment.
                AuxiliaryProgressBar.Hide();
                AuxiliaryProgressBar.Message = string.Empty;
            }
        }
    }
}
