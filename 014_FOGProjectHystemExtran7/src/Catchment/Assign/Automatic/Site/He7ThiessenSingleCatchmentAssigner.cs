/*
 * Assigns one existing catchment feature by splitting it into Thiessen polygons around its
 * storm-compatible connection points. DoAssign reads the catchment id and fetches the boundary
 * geometry for its connection points. It stops when that boundary is null, empty or has zero area.
 * Otherwise it wraps the feature in a catchment description and filters the connection points for
 * the storm type using the boundary. A cursor over those points goes to
 * He7ThiessenPolygonsAssignerForCatchments, which writes into NewCatchments. The auxiliary
 * progress bar is hidden and cleared even when that step throws.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using StructureConstants = FOG.Project.FOG4HystemExtran.StructureConstants;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
    internal sealed class He7ThiessenSingleCatchmentAssigner : He7SingleCatchmentAssigner, IHeThiessenSingleCatchmentAssigner
    {
        /// <summary>
        /// Bundles the values that one DoAssign call passes on to the Thiessen step.
        /// </summary>
        private sealed class ThiessenPolygonsAssignContext
        {
            public IFogElement CatchmentElement { get; set; }
            public He7CatchmentDescription CurrentCatchment { get; set; }
            public IPolygon ConnectionPointsBoundary { get; set; }
            public System.Collections.Generic.IList<He7CatchmentDescription> CatchmentsCollection { get; set; }
        }

        public IFogStructure Structure { get; set; }
        public He7CatchmentDescriptionFactory CatchmentDescriptionFactory { get; set; }
        public bool IsOrigiallySelected { get; set; }
        public IFogProgressBar ProgressDialog { get; set; }
        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public override bool IsAssignmentPossible( IFeatureBuffer areaRow )
        {
            // A feature is assignable only when its stored assignment is empty; no option can
            // override this here.
            return ((IHe7CatchmentAssignmentDataset)CatchmentDataset).ReadAssignment( areaRow ).IsEmpty();
        }

        protected override void DoAssign()
        {
            var catchmentId = (string)GdbUtils.GetRowValue( CatchmentFeature, m_catchmentIdField.ESRIIndex );
            var connectionPointsBoundary = ConnectionPoints.GetGeometryForConnectionPoints( CatchmentFeature );

            // A zero-area boundary leaves nothing to split, so the catchment is left as it is and
            // this call adds nothing to NewCatchments.
            if (GeometryUtils.IsNullOrEmpty(connectionPointsBoundary) || ((IArea)connectionPointsBoundary).Area == 0)
            {
                return;
            }

            var currentCatchment = CatchmentDescriptionFactory.CreateExistingArea( CatchmentFeature, catchmentId, connectionPointsBoundary, CatchmentElement );
            // Selected carries IsOrigiallySelected from the caller onto the description.
            currentCatchment.Selected = IsOrigiallySelected;
            // The filter is prepared before Search below, so the cursor visits only
            // storm-compatible points for this boundary.
            ConnectionPoints.PrepareSewerTypeCompatibleFilter( HeSewerType.Storm, connectionPointsBoundary );
            
            // The cursor stays open until the Thiessen step, which reads from it, has returned.
            using (var cursor = ConnectionPoints.Search())
            {
                var thiessenPolygonAssignContext = new ThiessenPolygonsAssignContext
                {   
                    CurrentCatchment = currentCatchment, 
                    CatchmentsCollection = NewCatchments, 
                    CatchmentElement = CatchmentElement, 
                    ConnectionPointsBoundary = (IPolygon)connectionPointsBoundary
                };
                AutomaticAssignByThiessenPolygons( thiessenPolygonAssignContext, cursor );
            }
        }

        private void AutomaticAssignByThiessenPolygons(ThiessenPolygonsAssignContext thiessenPolygonAssignContext, FOGCursor connectionPointFeatureCursor)
        {
            var polygonsAssigner = new He7ThiessenPolygonsAssignerForCatchments( Structure )
            {
                AreaFeatureClass = thiessenPolygonAssignContext.CatchmentElement.ESRIFeatureClass,
                ConnectionPointElement = ConnectionPointElement,
                AreaDescriptionCollection = thiessenPolygonAssignContext.CatchmentsCollection,
                ConnectionPointsBoundary = thiessenPolygonAssignContext.ConnectionPointsBoundary,

                ProgressDialog = ProgressDialog,
                AuxiliaryProgressBar = AuxiliaryProgressBar
            };

            // Pending UI messages are processed before the wait cursor is shown.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // A null id shows as empty parentheses in the progress message.
                string catchmentName = ((RunoffAreaDescription)thiessenPolygonAssignContext.CurrentCatchment).ID ?? String.Empty;
                AuxiliaryProgressBar.Message = Resources.DATA_PREPARING + " (" + catchmentName + ")";

                polygonsAssigner.AutomaticAssignByThiessenPolygons( thiessenPolygonAssignContext.CurrentCatchment,
                                                                    connectionPointFeatureCursor );
                Cursor.Current = Cursors.Default;
            }
            finally
            {
                // Runs on success and on failure, so the auxiliary bar never stays visible with a
                // stale message.
                AuxiliaryProgressBar.Hide();
                AuxiliaryProgressBar.Message = String.Empty;
            }
        }
    }
}
