/*
 * Assigns a polygon built from united catchment parts to connection points by Thiessen polygons,
 * without clipping to existing catchment bounds. Assign starts a fresh NewCatchments list, creates
 * a new area description for UnitedPart, narrows connection points to those compatible with
 * CatchmentType inside UnitedPart, and passes the cursor with the shared state (subset index,
 * unassignable ids, highest child id per catchment) to
 * BoundsIgnoreThiessenPolygonsCatchmentAssigner. NewCatchments is replaced on every call, so
 * callers should read it after each Assign.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using Application = System.Windows.Forms.Application;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
	class He7ThiessenSingleUnitedAreaAssigner
    {
        #region Auto properties

        public IPolygon UnitedPart { get; set; }
        public HeRunoffAreaSubsetIndex CatchmentIndex { get; set; }
        public HeSewerType CatchmentType { get; set; }

        public IFogElement CatchmentElement { get; set; }
        public IFogStructure Structure { get; set; }
        public He7CatchmentDescriptionFactory CatchmentDescriptionFactory { get; set; }
        public IFogConnectionTableRowCollection ConnectionTableRowCollection { get; set; }
        public IHeCoreAssignableConnectionPoints ConnectionPoints { get; set; }

        /// <summary>
        /// Derived on each access, so ConnectionPoints must be set before Assign runs.
        /// </summary>
        protected IFogElement ConnectionPointElement { get { return ConnectionPoints.ConnectionPointElement; } }

        public HashSet<string> UnasignableCatchmentIds { get; set; }

        /// <summary>
        /// Keyed by catchment id; the same dictionary instance is handed to the assigner rather
        /// than a copy.
        /// </summary>
        public Dictionary<string, int> MaxChildIdUsedByCatchment { get; set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        public IList<He7CatchmentDescription> NewCatchments { get; private set; }

        #endregion

        public void Assign()
		{
            // A new list each call, so results from an earlier Assign are not carried over.
            NewCatchments = new List<He7CatchmentDescription>();
		    // Built with CreateNewArea from UnitedPart, not from an existing catchment feature.
		    He7CatchmentDescription unitedCatchment = CatchmentDescriptionFactory.CreateNewArea(string.Empty, UnitedPart, CatchmentElement);

            var bounds = new BoundsIgnoreThiessenPolygonsAssignContext
			{
				UnitedCatchment = unitedCatchment,
				CatchmentIndex = CatchmentIndex,
				CatchmentsCollection = NewCatchments,
				ConnectionTableRowCollection = ConnectionTableRowCollection,
				UnassignableCatchments = UnasignableCatchmentIds,
				MaxIdUsedByCatchment = MaxChildIdUsedByCatchment
			};

		    // Must run before Search; the filter keeps points compatible with CatchmentType that
		    // lie within UnitedPart.
		    ConnectionPoints.PrepareSewerTypeCompatibleFilter(CatchmentType, UnitedPart);
		   
            
			// The cursor is disposed after the assigner returns, so it has to be read during the
			// call.
			using (FOGCursor cursor = ConnectionPoints.Search())
			{
				AutomaticAssignByThiessenPolygonsIgnoringBounds(bounds, cursor);
		    }
		}

		private class BoundsIgnoreThiessenPolygonsAssignContext
		{
            public He7CatchmentDescription UnitedCatchment { get; set; }
            public HeRunoffAreaSubsetIndex CatchmentIndex { get; set; }
            public IFogConnectionTableRowCollection ConnectionTableRowCollection { get; set; }

            public IList<He7CatchmentDescription> CatchmentsCollection { get; set; }
			public HashSet<string> UnassignableCatchments { get; set; }
			public Dictionary<string, int> MaxIdUsedByCatchment { get; set; }
		}

		private void AutomaticAssignByThiessenPolygonsIgnoringBounds(BoundsIgnoreThiessenPolygonsAssignContext thiessenPolygonAssignContext, FOGCursor connectionPointFeatureCursor)
		{
			// Unlike the single-catchment assigner, this one gets the area element, the subset
			// index, the unassignable set and the child-id counters instead of a boundary polygon.
			var assigner = new BoundsIgnoreThiessenPolygonsCatchmentAssigner(Structure)
			{
				ConnectionPointElement = ConnectionPointElement,
				AreaElement = CatchmentElement,
				ConnectionTableRowCollection = thiessenPolygonAssignContext.ConnectionTableRowCollection,
				AreaDescriptionCollection = thiessenPolygonAssignContext.CatchmentsCollection,
                AreaIndex = thiessenPolygonAssignContext.CatchmentIndex,
				UnassignableAreas = thiessenPolygonAssignContext.UnassignableCatchments,
				MaxChildIdUsedByArea = thiessenPolygonAssignContext.MaxIdUsedByCatchment,
				ProgressDialog = ProgressDialog,
				AuxiliaryProgressBar = AuxiliaryProgressBar
			};

			// Pending UI messages are processed before the wait cursor is shown.
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
                AuxiliaryProgressBar.Message = HystemExtran7.Properties.Resources.DATA_PREPARING;

                assigner.AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext.UnitedCatchment, connectionPointFeatureCursor);

				Cursor.Current = Cursors.Default;
			}
			finally
			{
                // Runs on success and on exception, leaving the auxiliary bar hidden with an empty
                // message.
                AuxiliaryProgressBar.Hide();
				AuxiliaryProgressBar.Message = string.Empty;
			}
		}
	}
}
