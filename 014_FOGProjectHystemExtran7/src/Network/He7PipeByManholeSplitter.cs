/*
 * Splits a pipe at a manhole and carries this model's attributes across. Each new part is an
 * ordinary pipe, and only ordinary pipes have their attributes copied and their levels adjusted.
 * After a split, a connection point found on one part is mirrored onto the other part. The
 * splitting manhole's surface level is linearly interpolated between the two end manholes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Network;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Network
{
	internal sealed class He7PipeByManholeSplitter : FogPipeByManholeSplitter
	{
		public He7PipeByManholeSplitter(IFogProject project)
			: base(project)
		{
		}

		/// <summary>
		/// Attributes are copied only when the source is an ordinary pipe, with Pipe as the
		/// fallback type. The new part is always stored as type Pipe, and it gets a fresh unique ID
		/// when none is supplied.
		/// </summary>
		protected override IFeatureBuffer ConstructBufferToInsert(IPolyline pipePolyline, string newPipeId, IFogObject pipeObjectToClone)
		{
			IFeatureClass pipeFeatureClass = PipeElement.ESRIFeatureClass;
			IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(pipeFeatureClass);
			if (FogValuesConverter.ToEnum<HePipeStructureType>(pipeObjectToClone.GetValue("StructureType"), HePipeStructureType.Pipe) == HePipeStructureType.Pipe)
			{
				pipeObjectToClone.CopyValuesToBuffer(buffer);
			}
			buffer.Shape = GeometryUtils.Project(pipePolyline, pipeFeatureClass);

			PipeElement.SetRowValue(buffer, "PipeID", newPipeId ?? PipeElement.GetNewUniqueId());
			PipeElement.SetRowValue(buffer, "StructureType", HePipeStructureType.Pipe);

			return buffer;
		}

		/// <summary>
		/// Linked pipes that are not ordinary pipes are skipped. The flag passed to SetPipeLevel is
		/// true when the pipe starts at the splitting manhole and false otherwise. Each changed
		/// pipe is stored right away.
		/// </summary>
		protected override void UpdateSplittingManholeLinkedPipeLevels(double? splitPipeLevelAtIntersection, IList<IFogObject> linkedPipeObjects)
		{
			IFogObject splittingManholeObject = m_splittingManholeObject;
			foreach (IFogObject pipeObject in linkedPipeObjects)
			{
				if (FogValuesConverter.ToEnum<HePipeStructureType>(pipeObject.GetValue("StructureType"), HePipeStructureType.Pipe) != HePipeStructureType.Pipe)
				{
					continue;
				}

				if (splittingManholeObject.ID == (string) pipeObject.GetValue("FromManholeID"))
				{
					SetPipeLevel(pipeObject, splitPipeLevelAtIntersection, true);
				}
				else
				{
					SetPipeLevel(pipeObject, splitPipeLevelAtIntersection, false);
				}
				PipeElement.FogObjectGroup.StoreObject(pipeObject);
			}
		}

		protected override void OnPipeSplitIsCompleted(string originalPipeId, string firstPartId, string secondPartId)
		{
			TrySplitAssociatedConnectionPoint(originalPipeId, firstPartId, secondPartId);
		}

		/// <summary>
		/// Connection points are looked up by a ConnectionPointID equal to a pipe part ID. For
		/// example, if parts A and B exist and a point with ID A is found, one is built for B. If
		/// none is found for A, B is checked, and a hit there builds one for A. When neither has a
		/// point, nothing is created.
		/// </summary>
		private void TrySplitAssociatedConnectionPoint(string originalPipeId, string firstPartId, string secondPartId)
		{
			string remainingPartId;

			IFogElement connectionPointElement = Project.Structure["ConnectionPoint"];
			IQueryFilter query = GdbUtils.CreateQueryFilter(string.Empty,
															$"{connectionPointElement.Fields.FindESRIName("ConnectionPointID")}='{EscapeSqlLiteral(firstPartId)}'");
			int count = connectionPointElement.ESRIFeatureClass.GetFeatureCount(query);
			if (count > 0)
			{
				remainingPartId = firstPartId;
			}
			else
			{
				query = GdbUtils.CreateQueryFilter(string.Empty,
													$"{connectionPointElement.Fields.FindESRIName("ConnectionPointID")}='{EscapeSqlLiteral(secondPartId)}'");
				count = connectionPointElement.ESRIFeatureClass.GetFeatureCount(query);
				remainingPartId = secondPartId;
			}
			CommonUtils.ReleaseComObject(query);

			if (count > 0)
			{
				ConstructConnectionPointForRemainingPart(remainingPartId == firstPartId ? secondPartId : firstPartId);
			}
		}

		/// <summary>
		/// Doubles single quotes so the ID can sit inside the quoted SQL literal above; null stays
		/// null.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// MaxValue and MinValue surface levels count as missing, and if either end is missing the
		/// splitting manhole's surface level is cleared. For example, from 100 to 102 at ratio 0.25
		/// gives 100.5; with a minTopLevel of 101 the result is raised to 101.
		/// </summary>
		protected override void OnManholeInterpolationCompleted(IFogObject fromManholeObject, IFogObject toManholeObject, IFogObject splittingManholeObject, double ratio, double? minTopLevel)
		{
			double? fromSurfaceLevel = fromManholeObject.GetNullableValue<double>("SurfaceLevel");
			double? toSurfaceLevel = toManholeObject.GetNullableValue<double>("SurfaceLevel");
			if (fromSurfaceLevel == double.MaxValue || fromSurfaceLevel == double.MinValue)
			{
				fromSurfaceLevel = null;
			}
			if (toSurfaceLevel == double.MaxValue || toSurfaceLevel == double.MinValue)
			{
				toSurfaceLevel = null;
			}
			if ((fromSurfaceLevel == null) || (toSurfaceLevel == null))
			{
				splittingManholeObject.SetValueNoValidation("SurfaceLevel", null);
				return;
			}
			double interpolatedSurfaceLevel = fromSurfaceLevel.Value + ((toSurfaceLevel.Value - fromSurfaceLevel.Value) * ratio);
			if (minTopLevel != null)
			{
				interpolatedSurfaceLevel = Math.Max(interpolatedSurfaceLevel, minTopLevel.Value);
			}
			splittingManholeObject.SetValueNoValidation("SurfaceLevel", interpolatedSurfaceLevel);
		}

		private void ConstructConnectionPointForRemainingPart(string id)
		{
			string[] pipeIds = new[] { id };
			new HeBatchConnectionPointConstructor { Structure = Project.Structure }
				.CreateConnectionPointsForPipes(new HeConnectionPointConstructionParameters(), pipeIds);
		}
	}
}
