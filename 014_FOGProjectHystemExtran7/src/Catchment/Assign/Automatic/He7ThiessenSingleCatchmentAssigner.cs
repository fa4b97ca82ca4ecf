/*
 * Splits one existing catchment among the storm-compatible connection points inside it using
 * Thiessen polygons. DoAssign reads the catchment's id, takes the area covered by its connection
 * points, returns early on empty or zero-area geometry, and builds a description that keeps the
 * original selection flag. It then narrows the point search to storm-compatible points in that
 * area and hands the open cursor, the shared connection rows and the NewCatchments list to
 * He7ThiessenPolygonsAssignerForCatchments. Structure, CatchmentDescriptionFactory and
 * AuxiliaryProgressBar are dereferenced without checks, so they must be set first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using Application = System.Windows.Forms.Application;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
	internal sealed class He7ThiessenSingleCatchmentAssigner : He7SingleCatchmentAssigner, IHeThiessenSingleCatchmentAssigner
    {
        #region Auto properties

        public IFogStructure Structure { get; set; }

        public He7CatchmentDescriptionFactory CatchmentDescriptionFactory { get; set; }
        public bool IsOrigiallySelected { get; set; }
        public IFogProgressBar ProgressDialog { get; set; }
        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        #endregion

        protected override void DoAssign()
	    {
	        string catchmentId = (string)GdbUtils.GetRowValue(CatchmentFeature, m_catchmentIdField.ESRIIndex);

	        // The working area comes from the connection point helper, not directly from the
	        // feature's own shape.
	        var catchmentArea = ConnectionPoints.GetGeometryForConnectionPoints(CatchmentFeature);

			// Null, empty or zero-area geometry means nothing to split, and no description or
			// cursor is created.
			if (GeometryUtils.IsNullOrEmpty(catchmentArea) || ((IArea)catchmentArea).Area == 0)
			{
				return;
			}

			He7CatchmentDescription desc = CatchmentDescriptionFactory.CreateExistingArea(CatchmentFeature, catchmentId, catchmentArea, CatchmentElement);
            desc.Selected = IsOrigiallySelected;

            // The filter must be prepared before Search so the cursor returns only
            // storm-compatible points within the catchment area.
            ConnectionPoints.PrepareSewerTypeCompatibleFilter(HeSewerType.Storm, catchmentArea);
            
			using (FOGCursor cursor = ConnectionPoints.Search())
			{
                // The cursor is disposed when this block ends, so the assigner has to consume it
                // within the call.
                var thiessenPolygonAssignContext = new ThiessenPolygonsAssignContext
                {
                    CurrentCatchment = desc,
                    ConnectionTableRowCollection = ConnectionTableRowCollection,
                    CatchmentsCollection = NewCatchments,
                    CatchmentElement = CatchmentElement,
                    ConnectionPointsBoundary = (IPolygon)catchmentArea
                };

                AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext, cursor);
			}
		}

        private class ThiessenPolygonsAssignContext
        {
            public IFogElement CatchmentElement { get; set; }

            public He7CatchmentDescription CurrentCatchment { get; set; }
            public IPolygon ConnectionPointsBoundary { get; set; }
            public IFogConnectionTableRowCollection ConnectionTableRowCollection { get; set; }

            public IList<He7CatchmentDescription> CatchmentsCollection { get; set; }
        }

        private void AutomaticAssignByThiessenPolygons(ThiessenPolygonsAssignContext thiessenPolygonAssignContext, FOGCursor connectionPointFeatureCursor)
        {
            var assigner = new He7ThiessenPolygonsAssignerForCatchments(Structure)
            {
                AreaFeatureClass = thiessenPolygonAssignContext.CatchmentElement.ESRIFeatureClass,
                ConnectionPointElement = ConnectionPointElement,
                ConnectionTableRowCollection = thiessenPolygonAssignContext.ConnectionTableRowCollection,
                AreaDescriptionCollection = thiessenPolygonAssignContext.CatchmentsCollection,
                ConnectionPointsBoundary = thiessenPolygonAssignContext.ConnectionPointsBoundary,
                ProgressDialog = ProgressDialog,
                AuxiliaryProgressBar = AuxiliaryProgressBar
            };

            // Pending UI messages are processed before the wait cursor is shown so the window
            // repaints first.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A null catchment id is shown as an empty string inside the parentheses of the
                // progress message.
                string catchmentId = thiessenPolygonAssignContext.CurrentCatchment.ID ?? string.Empty;
                AuxiliaryProgressBar.Message = HystemExtran7.Properties.Resources.DATA_PREPARING +
                                               " (" + catchmentId + ")";

                assigner.AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext.CurrentCatchment, connectionPointFeatureCursor);

                Cursor.Current = Cursors.Default;
            }
            finally
            {
                // The auxiliary bar is hidden and its message cleared even if the assignment
                // throws.
                AuxiliaryProgressBar.Hide();
                AuxiliaryProgressBar.Message = string.Empty;
            }
        }

        /// <summary>
        /// Allowed only when no existing row for the area is marked Assigned; an empty collection
        /// allows it.
        /// </summary>
        public override bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea)
        {
            return !existingConnectionsForArea.Any(conTableRow => conTableRow.Assigned);
        }
	}
}
