/*
 * Builds and caches the pipes whose FROM or TO manhole is missing, keyed by object ID, from
 * features of the pipe layer. Before use, the caller sets PipeElement, ExistingManholes,
 * ComputationSpatialReference, ManholeTolerance and UseSelectedPipesOnly. Initialize must run
 * before GetPipesNearEndPoint because it builds the spatial index that method queries. GetAllPipes
 * and the index share the same selection-or-whole-class switch. FeatureAsPipeToRepair reads a
 * feature, checks each end's manhole ID against ExistingManholes and works out how the line is
 * digitized. Dispose releases the spatial index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace FOG.Project.Network.MissingManholes
{
	class PipeRepository : IDisposable
	{
		/// <summary>
		/// Stays null until Initialize runs.
		/// </summary>
		private FogSpatialIndexQuery m_pipesIndex;

		public PipeRepository()
		{
			PipesByOid = new Dictionary<Int32, PipeWithMissingManholes>();
		}

		~PipeRepository()
		{
			Dispose(false);
		}


		#region Public properties

		public IFogElement PipeElement { get; set; }

		public Boolean UseSelectedPipesOnly { get; set; }

		public Double ManholeTolerance { get; set; }

		public ExistingManholesRepository ExistingManholes { get; set; }

		public ISpatialReference ComputationSpatialReference { get; set; }

		#endregion


		/// <summary>
		/// Holds only pipes that had a missing manhole when they were first built.
		/// </summary>
		private IDictionary<Int32, PipeWithMissingManholes> PipesByOid { get; set; }


		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public PipeWithMissingManholes FeatureAsPipeToRepair(IFeature pipeFeature)
		{
			PipeWithMissingManholes pipe;
			// A cached pipe is returned as it is. Pipes with no missing manhole are never cached,
			// so every request for one builds a new object.
			if (!TryGetPipe(pipeFeature.OID, out pipe))
			{
				pipe = CreateNewPipe(pipeFeature);
				// Null means the feature had no usable polyline, and nothing is cached for it.
				if (pipe == null)
				{
					return null;
				}
				if (pipe.HasMissingManholes)
				{
					Add(pipe);
				}
			}
			return pipe;
		}

		private Boolean TryGetPipe(Int32 oid, out PipeWithMissingManholes pipe)
		{
			return PipesByOid.TryGetValue(oid, out pipe);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		private PipeWithMissingManholes CreateNewPipe(IFeature pipeFeature)
		{
			IFogDataLayerSet pipeElement = (IFogDataLayerSet)PipeElement;
			// These field names must match the list GetAllPipes requests, or cursor rows will not
			// carry the values.
			String pipeID = pipeElement.GetRowValue<String>((IRowBuffer)pipeFeature, "PipeID");
			String fromManholeID = pipeElement.GetRowValue<String>((IRowBuffer)pipeFeature, "FromManholeID");
			String toManholeID = pipeElement.GetRowValue<String>((IRowBuffer)pipeFeature, "ToManholeID");
			Double? fromLevel = pipeElement.GetNullableRowValue<Double>((IRowBuffer)pipeFeature, "FromLevel");
			Double? toLevel = pipeElement.GetNullableRowValue<Double>((IRowBuffer)pipeFeature, "ToLevel");
			IPolyline line = pipeFeature.ShapeCopy as IPolyline;
			// A shape that is not a polyline, or an empty one, gives null to the caller.
			if (line == null || line.IsEmpty)
			{
				return null;
			}
			// An end counts as missing when its ID is null or ExistingManholes does not contain
			// it.
			Boolean isMissingFromManhole = (
				(fromManholeID == null) ||
				(!ExistingManholes.ContainsId(fromManholeID))
			);
			Boolean isMissingToManhole = (
				(toManholeID == null) ||
				(!ExistingManholes.ContainsId(toManholeID))
			);
			var result = new PipeWithMissingManholes(pipeID, pipeFeature.OID)
			{
				FromManholeID = fromManholeID,
				IsMissingFromManhole = isMissingFromManhole,
				ToManholeID = toManholeID,
				IsMissingToManhole = isMissingToManhole,
				Line = line,
				LineForCalculations = line.CopyAndProject(ComputationSpatialReference),
				FromLevel = fromLevel,
				ToLevel = toLevel
			};
			// Orientation needs at least one existing end. When both ends are missing,
			// IsPipeDigitizedAgainstLogicalDirection is not assigned here.
			if (!isMissingFromManhole || !isMissingToManhole)
			{
				FindOutCorrectPipeOrientation(result, line);
			}
			return result;
		}

		private void Add(PipeWithMissingManholes pipe)
		{
			PipesByOid.Add(pipe.OID, pipe);
		}

		public IEnumerable<PipeWithMissingManholes> GetPipesWithRepairedManholes()
		{
			// The Where is evaluated lazily, so it reflects the cache as it stands when the caller
			// enumerates.
			return PipesByOid.Values.Where(pipe => pipe.HadMissingManholesOriginally);
		}

		[SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges")]
		public void Initialize()
		{
			m_pipesIndex = (UseSelectedPipesOnly ?
				FogSpatialIndexQuery.CreateForSelection(((IFogDataLayerSet)PipeElement).ESRIFeatureLayer, null, null) :
				FogSpatialIndexQuery.CreateForEntireClass(((IFogDataLayerSet)PipeElement).ESRIFeatureClass, null, null)
			);
		}

		public FOGCursor GetAllPipes()
		{
			// Requests the shape, the OID and the five attributes CreateNewPipe reads. The empty
			// where clause adds no attribute restriction.
			IQueryFilter filter = GdbUtils.CreateQueryFilter(
				FOGCursor.MakeFieldsList((IFogDataLayerSet)PipeElement, includeShape: true, includeOid: true,
					fieldNames: new[] { "PipeID", "FromManholeID", "ToManholeID", "FromLevel", "ToLevel" }
				),
				String.Empty
			);
			// With recycling on, an ArcObjects cursor reuses its row object, so each feature
			// should be consumed before the cursor advances.
			return (UseSelectedPipesOnly ?
				FOGCursor.MakeSearchCursor(((IFogDataLayerSet)PipeElement).ESRIFeatureLayer, filter, recycling: true, options: CursorOptions.Selected) :
				FOGCursor.MakeSearchCursor(((IFogDataLayerSet)PipeElement).ESRIFeatureClass, filter, recycling: true)
			);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[SuppressMessage("Microsoft.Performance", "CA1821:RemoveEmptyFinalizers")]
		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
		public FOGCursor GetPipesNearEndPoint(IPoint point)
		{
			// The point is copied before buffering so the caller's point is not altered. The
			// buffer uses ManholeTolerance in the point's own units.
			IPolygon tolerancePolygon = (IPolygon)((ITopologicalOperator)point.CreateCopy())
					.Buffer(ManholeTolerance);
			// The polygon is projected into the pipe feature class's reference so the index query
			// compares like coordinates.
			tolerancePolygon = tolerancePolygon.Project(((IFogDataLayerSet)PipeElement).ESRIFeatureClass);
			IFeatureCursor pipesAroundOuterManhole = m_pipesIndex.GetIntersectingFeatures((IGeometry)tolerancePolygon);
			// A null from the index is passed on, so callers must check for null.
			if (pipesAroundOuterManhole == null)
			{
				return null;
			}
			return FOGCursor.MakeSearchCursor(pipesAroundOuterManhole);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		public void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				// Finalization is suppressed only on an explicit Dispose.
				GC.SuppressFinalize(this);
				if (m_pipesIndex != null)
				{
					m_pipesIndex.Dispose();
				}
			}
		}

		private void FindOutCorrectPipeOrientation(PipeWithMissingManholes pipe, IPolyline pipeGeometry)
		{
			IFogElement pipeElement = PipeElement;
			LocalizedManhole existingFromManhole, existingToManhole;
			IPoint existingFromPosition = null;
			IPoint existingToPosition = null;
			// A lookup is made only for an end marked as existing. TryGetValue can still fail,
			// which leaves that position null.
			if (!pipe.IsMissingFromManhole && ExistingManholes.TryGetValue(pipe.FromManholeID, out existingFromManhole))
			{
				existingFromPosition = existingFromManhole.Location.CopyAndProject(((IFogDataLayerSet)pipeElement).ESRIFeatureClass);
			}
			if (!pipe.IsMissingToManhole && ExistingManholes.TryGetValue(pipe.ToManholeID, out existingToManhole))
			{
				existingToPosition = existingToManhole.Location.CopyAndProject(((IFogDataLayerSet)pipeElement).ESRIFeatureClass);
			}
			// When neither position is available the direction cannot be tested, so the flag is
			// set to true.
			if (GeometryUtils.IsNullOrEmpty((IGeometry)existingFromPosition) && GeometryUtils.IsNullOrEmpty((IGeometry)existingToPosition))
			{
				// Doesn't matter - FROM and TO manhole both missing and we don't have their position
				pipe.IsPipeDigitizedAgainstLogicalDirection = true;
				return;
			}
			// The flag is the negation of whether the polyline runs from the existing FROM
			// position toward the existing TO position. One of the two positions may be null here.
			pipe.IsPipeDigitizedAgainstLogicalDirection = !pipeGeometry.IsPolylineDirectionFromTo(existingFromPosition, existingToPosition);
		}
	}
}
