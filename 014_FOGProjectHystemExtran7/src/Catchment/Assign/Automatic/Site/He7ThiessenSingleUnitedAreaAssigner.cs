/*
 * Assigns one united polygon part to connection points through Thiessen polygons that ignore
 * adjacent boundaries. Assign wraps UnitedPart in a new catchment description with an empty name
 * and bundles it with the shared area index, output list, unassignable-id set and max-child-id
 * map. It then prepares the connection points with a sewer-type filter for the part and passes a
 * search cursor to AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner. Catchments it creates
 * collect in NewCatchments, which each call starts afresh.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	internal class He7ThiessenSingleUnitedAreaAssigner
	{
		public IPolygon UnitedPart { get; set; }
		public HeRunoffAreaSubsetIndex CatchmentIndex { get; set; }
		public IFogElement CatchmentElement { get; set; }
		public IFogStructure Structure { get; set; }
		public He7CatchmentDescriptionFactory CatchmentDescriptionFactory { get; set; }
		public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
		protected IFogElement ConnectionPointElement => ConnectionPoints.ConnectionPointElement;
		/// <summary>
		/// Shared by reference with the inner assigner, so ids it marks as unassignable stay
		/// visible to the caller after Assign.
		/// </summary>
		public HashSet<string> UnasignableCatchmentIds { get; set; }
		/// <summary>
		/// Also shared by reference, so child ids used in one call carry over to later calls that
		/// get the same dictionary.
		/// </summary>
		public Dictionary<string, int> MaxChildIdUsedByCatchment { get; set; }
		public IFogProgressBar ProgressDialog { get; set; }
		public IFogProgressBar AuxiliaryProgressBar { get; set; }
		public HeSewerType CatchmentType { get; set; }
		public IList<He7CatchmentDescription> NewCatchments { get; private set; }

		public void Assign()
		{
			// The context and the inner assigner both write into this same list instance, which is
			// why it is created before the context.
			NewCatchments = new List<He7CatchmentDescription>();
			He7CatchmentDescription unitedCatchment = CatchmentDescriptionFactory.CreateNewArea(string.Empty, UnitedPart, CatchmentElement);

			BoundsIgnoreThiessenPolygonsAssignContext thiessenPolygonAssignContext = new BoundsIgnoreThiessenPolygonsAssignContext
			{
				UnitedCatchment = unitedCatchment,
				CatchmentIndex = CatchmentIndex,
				CatchmentsCollection = this.NewCatchments,
				UnassignableCatchments = this.UnasignableCatchmentIds,
				MaxIdUsedByCatchment = this.MaxChildIdUsedByCatchment
			};

			// Prepared with UnitedPart before Search opens the cursor, and the cursor is disposed
			// as soon as the assignment returns.
			ConnectionPoints.PrepareSewerTypeCompatibleFilter(UnitedPart);
			
			using (FOGCursor connectionCursor = ConnectionPoints.Search())
			{
				AutomaticAssignByThiessenPolygonsIgnoringAdjacentBounds(thiessenPolygonAssignContext, connectionCursor);
			}
		}

		private void AutomaticAssignByThiessenPolygonsIgnoringAdjacentBounds(BoundsIgnoreThiessenPolygonsAssignContext thiessenPolygonAssignContext, FOGCursor connectionPointFeatureCursor)
		{

			AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner boundaryIgnoringThiessenPolygonsAssigner = new AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner(Structure)
			{
				ConnectionPointElement = ConnectionPointElement,
				AreaElement = CatchmentElement,
				AreaDescriptionCollection = thiessenPolygonAssignContext.CatchmentsCollection,
				AreaIndex = thiessenPolygonAssignContext.CatchmentIndex,
				UnassignableAreas = thiessenPolygonAssignContext.UnassignableCatchments,
				MaxChildIdUsedByArea = thiessenPolygonAssignContext.MaxIdUsedByCatchment,
				ProgressDialog = this.ProgressDialog,
				AuxiliaryProgressBar = this.AuxiliaryProgressBar
			};
			// Pumps pending window messages before the long-running work starts under the wait
			// cursor.
			System.Windows.Forms.Application.DoEvents();
			try
			{
				using (new WaitCursorHelper().Start(true))
				{
					// AuxiliaryProgressBar must be set, because it is used both here and in the
					// finally block.
					AuxiliaryProgressBar.Message = Resources.DATA_PREPARING;
					boundaryIgnoringThiessenPolygonsAssigner.AutomaticAssignByThiessenPolygons(thiessenPolygonAssignContext.UnitedCatchment, connectionPointFeatureCursor);
				}
			}
			finally
			{
				// Runs even when the assignment throws, so the auxiliary bar never stays visible
				// with a stale message.
				AuxiliaryProgressBar.Hide();
				AuxiliaryProgressBar.Message = string.Empty;
			}
		}

		/// <summary>
		/// Only groups the values handed to the inner assigner; it has no behaviour of its own.
		/// </summary>
		private class BoundsIgnoreThiessenPolygonsAssignContext
		{
			public He7CatchmentDescription UnitedCatchment { get; set; }
			public HeRunoffAreaSubsetIndex CatchmentIndex { get; set; }
			public IList<He7CatchmentDescription> CatchmentsCollection { get; set; }
			public HashSet<string> UnassignableCatchments { get; set; }
			public Dictionary<string, int> MaxIdUsedByCatchment { get; set; }
		}
	}
}
