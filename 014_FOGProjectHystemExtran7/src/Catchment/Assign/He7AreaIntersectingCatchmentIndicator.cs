/*
 * Tests whether a site feature's shape overlaps the areas of one catchment element, using an index
 * built without selection and initialized on first use. The public check returns false for
 * catchment-independent assignments, an empty index or any exception, which is traced; otherwise
 * the shape is projected into the index's spatial reference when the factory codes differ.
 */
#region Using Directives

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Diagnostics;

#endregion Using Directives

namespace FOG.Project.HystemExtran7.Catchment.Assign {

	internal class He7AreaIntersectingCatchmentIndicator : IHe7AreaIntersectingCatchmentIndicator, IDisposable {

		#region Constructors

		public He7AreaIntersectingCatchmentIndicator(IFogElement catchmentElement) {
			CatchmentIndex = new HeRunoffAreaSubsetIndex {
				AreaElement = catchmentElement,
				UseSelection = false,
			};
		}

		#endregion Constructors

		#region Finalizers

		~He7AreaIntersectingCatchmentIndicator() {
			Dispose(false);
		}

		#endregion Finalizers

		#region Methods

		public bool IsRunoffSourceOverlappedByCatchment(IHe7RunoffSourceAssignmentDataset sourceDataset, IFeature siteFeature) {
			if (sourceDataset.IsCatchmentIndependentAssignment(siteFeature)) {
				return false;
			}
			if (CatchmentIndex.IsEmpty) {
				return false;
			}
			try {
				return IsOverlappedByCatchment(siteFeature);
			}
			catch (Exception e) {
				Trace.WriteLine(e.ToString());
				return false;
			}
		}

		private bool IsOverlappedByCatchment(IFeature siteFeature) {
			IGeometry geom = siteFeature.ShapeCopy;
			if (GeometryUtils.IsNullOrEmpty(geom)) {
				return false;
			}
			if (CatchmentIndex == null) {
				return false;
			}
			// Initialization is deferred to the first overlap test and passes two null arguments.
			if (!CatchmentIndex.Initialized) {
				CatchmentIndex.Initialize(null, null);
			}
			// Equal factory codes reuse the shape copy as is; any other code is projected first.
			IGeometry modcat = geom.SpatialReference.FactoryCode == CatchmentIndex.UnitedArea.SpatialReference.FactoryCode ?
				geom : GeometryUtils.Project<IGeometry>(geom, CatchmentIndex.UnitedArea.SpatialReference);
			return CatchmentIndex.HasOverlappingAreas(modcat);
		}

		#region Dispose

		public void Dispose() {

			Dispose(true);
		}

		/// <summary>
		/// Only explicit disposal releases the index; the finalizer path just drops the reference.
		/// </summary>
		private void Dispose(bool disposing) {
			if (disposing) {
				CatchmentIndex.Dispose();
			}
			CatchmentIndex = null;
			if (disposing) {
				GC.SuppressFinalize(this);
			}
		}

		#endregion Dispose

		#endregion Methods

		#region Properties
		private HeRunoffAreaSubsetIndex CatchmentIndex { get; set; }
		#endregion Properties

	}
}
