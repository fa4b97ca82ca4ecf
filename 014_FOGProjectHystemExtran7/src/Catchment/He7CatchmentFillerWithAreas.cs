/*
 * Fills the selected or all catchment polygons with new runoff areas of one chosen type (building,
 * road, green or water). Fill opens an edit session and FillUnsafe runs the steps in a fixed
 * order. Catchment shapes are first collected into a FillingModel, and every later step reads that
 * model. Areas left by an earlier filling can then be deleted. Existing site areas are cut out of
 * each catchment polygon, and virtual and new-estate areas are subtracted from a numeric area
 * still to fill. Finally one feature is inserted per remaining polygon part. The model's lists are
 * indexed in parallel, one index per collected catchment, and that index links geometry, remaining
 * numeric area, OID and CatchmentID across all steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.VirtualAreaUtils;
using FOG.Project.Structure;
using NodaTime.Extensions;
using Resources = FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.Catchment
{
	internal class He7CatchmentFillerWithAreas
	{
		private readonly ICatchmentIntersectionConstructorFactory m_intersectionClassConstructorFactory;
		private readonly IScratchWorkspaceFactory m_scratchWorkspaceFactory;
		/// <summary>
		/// Field name read from the intersection rows; its value is matched against the ID-field
		/// keys that GetGeometryAreaByNameForModelAreaEnabledFeatures returns.
		/// </summary>
		private const string NAME_1 = "Name_1";

		public He7CatchmentFillerWithAreas(ICatchmentIntersectionConstructorFactory intersectionClassConstructorFactory, IScratchWorkspaceFactory scratchWorkspaceFactory)
		{
			m_intersectionClassConstructorFactory = intersectionClassConstructorFactory;
			m_scratchWorkspaceFactory = scratchWorkspaceFactory;
		}

		/// <summary>
		/// Parameters and Structure must be set before Fill is called. A null DomainExtent means no
		/// spatial filter on catchments, and a null ProgressBar is replaced by a dummy.
		/// </summary>
		public He7CatchmentsFillingParameters Parameters { get; set; }
		public IEnvelope DomainExtent { get; set; }
		public IFogStructure Structure { get; set; }
		public IFogProgressBar ProgressBar { get; set; }

		/// <summary>
		/// Runs all steps inside one workspace editing operation. Any exception aborts the edits
		/// and is rethrown, so deletions and inserts from a failed run are not kept.
		/// </summary>
		public He7CatchmentFillReport Fill()
		{
			if (ProgressBar == null)
			{
				ProgressBar = new DummyProgressBar();
			}

			var editingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
			try
			{
				editingOperation.StartEditing();

				var stopwatch = new Stopwatch();
				stopwatch.Start();

				FillUnsafe();

				stopwatch.Stop();

				editingOperation.StopEditing(Resources.FILL_CATCHMENT_WITH_AREAS_OPERATION);

				// The report holds only catchments invalidated while cutting site areas.
				// Catchments skipped for being below MinimumArea or lacking an ID are not listed.
				return m_model.ToReport();
			}
			catch (Exception)
			{
				editingOperation.AbortEditing();
				throw;
			}
		}

		private void FillUnsafe()
		{
			if (Parameters.DeleteOldAreasCreatedByFilling)
			{
				// One weight per CreateShareCoverer call below, in order: collect 1, delete old 4,
				// cut sites 10, virtual areas 4, new-estate areas 2, insert 2. The second call
				// omits the delete weight.
				ProgressBar.PrepareWeightedTaskSharing(1, 4, 10, 4, 2, 2);
			}
			else
			{
				ProgressBar.PrepareWeightedTaskSharing(1, 10, 4, 2, 2);
			}

			using (var progressBarPart = ProgressBar.CreateShareCoverer())
			{
				CollectActualCatchmentShapes(progressBarPart);
			}

			// With no non-empty catchment there is nothing to fill, so old areas are not deleted
			// either and the report is empty.
			if (m_model.IsEmpty)
			{
				return;
			}

			if (Parameters.DeleteOldAreasCreatedByFilling)
			{
				using (var progressBarPart = ProgressBar.CreateShareCoverer())
				{
					DeleteAreasOfSelectedTypeCreatedFromPreviousCatchmentFilling(progressBarPart);
				}
			}

			using (var progressBarPart = ProgressBar.CreateShareCoverer())
			{
				CutSiteAreasFromCatchmentGeometries(progressBarPart);
			}

			using (var progressBarPart = ProgressBar.CreateShareCoverer())
			{
				SubtractVirtualAreasFromCatchmentArea(progressBarPart);
			}

			using (var progressBarPart = ProgressBar.CreateShareCoverer())
			{
				SubtractNewEstateAreasFromCatchmentArea(progressBarPart);
			}

			using (var progressBarPart = ProgressBar.CreateShareCoverer())
			{
				InsertNewAreasGeometrically(progressBarPart);
			}
		}

		private void DeleteAreasOfSelectedTypeCreatedFromPreviousCatchmentFilling(IFogProgressBar progressBar)
		{
			// Maps the filling type to a structure key. The default branch covers Water and any
			// other enum value.
			string areaKey;
			switch (Parameters.FillingAreaType)
			{
				case He7CatchmentFillingAreaType.Building:
					areaKey = "Building";
					break;
				case He7CatchmentFillingAreaType.Green:
					areaKey = "Green";
					break;
				case He7CatchmentFillingAreaType.Road:
					areaKey = "Road";
					break;
				default:
					areaKey = "Water";
					break;
			}

			progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);
			DeleteAreasCreatedFromPreviousCatchmentFilling(Structure[areaKey]);
			progressBar.Step();
		}

		private void DeleteAreasCreatedFromPreviousCatchmentFilling(IFogElement element)
		{
			// Only areas whose OriginCatchment is one of the catchments collected now are removed;
			// areas filled for other catchments stay.
			var ownerInList = FogQueryConstructor.IdFieldInList(element, "OriginCatchment", m_model.CatchmentIds);
			var filter = GdbUtils.CreateQueryFilter(string.Empty, ownerInList);
			element.ESRITable.DeleteSearchedRows(filter);
		}

		private void CollectActualCatchmentShapes(IFogProgressBar progressBar)
		{
			var catchmentElement = Structure["Catchment"];
			// The progress total counts selected features when only the selection is used;
			// catchments with empty shapes still step the bar but get no model index.
			progressBar.Initialize(null, Parameters.UseSelectedCatchmentsOnly ? catchmentElement.SelectedFeatureCount : catchmentElement.FeatureCount);
			// A new model per run, calculated in the catchment class's spatial reference; every
			// area and difference below is measured in it.
			m_model = new FillingModel(catchmentElement.ESRISpatialReference);
			using (var cursor = CreateCatchmentsSearchCursor())
			{
				foreach (var shape in cursor.Features)
				{
					progressBar.Step();
					var catchmentId = catchmentElement.GetRowValue<string>(shape, "CatchmentID");
					m_model.AddAreaFromCatchmentFeature(shape, catchmentId);
				}
			}
		}

		/// <summary>
		/// Example with MinimumArea 150, remaining numeric area 600 and parts of 800 and 200: total
		/// 1000, which differs by more than 1, so shares are 480 and 120. The 120 share is under
		/// 150, so only the 800 part counts, totalNewAreaToFill is 800, and that part gets
		/// ModelArea 600*800/800 = 600. The whole remaining numeric area therefore lands on the
		/// kept parts.
		/// </summary>
		private void InsertNewAreasGeometrically(IFogProgressBar progressBar)
		{
			SimplifyCatchmentGeometries();
			var newAreaElement = CreateAreaTypeToFillCatchmentWith().Element;
			// IDs are reserved by the exterior ring count of all non-empty polygons. idCursorIndex
			// advances only on insert, so dropped parts leave trailing IDs unused.
			var amountOfNewAreas = CalculateAmountOfAreasToCreate();
			var newIds = newAreaElement.GetNewUniqueIds(amountOfNewAreas);
			progressBar.Initialize(null, m_model.AreaCount);
			using (var writeCursor = FOGCursor.MakeInsertCursor(newAreaElement.ESRIFeatureClass))
			{
				var idCursorIndex = 0;
				for (var i = 0; i < m_model.AreaCount; i++)
				{
					progressBar.Step();
					var singleAreaPolygon = m_model[i] as IPolygon4;
					// Null polygons come from catchments invalidated during cutting or fully
					// covered by a site feature.
					if (singleAreaPolygon.IsNullOrEmpty())
					{
						continue;
					}

					var singleRingPolygons = singleAreaPolygon.ExplodePolygonToSinglePartPolygons().ToArray();
					// Parts below MinimumArea are excluded from the total, so they neither receive
					// area nor dilute the share of the kept parts.
					var totalAreaAmountdAfterDivision = singleRingPolygons.Select(singleRingPolygon => ((IArea)singleRingPolygon).Area).Where(area => area >= Parameters.MinimumArea).Sum();

					if (totalAreaAmountdAfterDivision < Parameters.MinimumArea)
					{
						continue;
					}

					var originCatchment = m_model.GetCatchmentIdForOriginCatchment(i);
					if (string.IsNullOrEmpty(originCatchment))
					{
						continue;
					}

					var numericArea = m_model.NumericCatchmentAreasToFill[i];
					if (numericArea < Parameters.MinimumArea)
					{
						continue;
					}

					// A difference of more than one area unit between the kept geometry and the
					// numeric area switches on an explicit ModelArea; otherwise the geometry's own
					// area is used.
					var shouldUpdateArea = Math.Abs(totalAreaAmountdAfterDivision - numericArea) > 1;

					var totalNewAreaToFill = 0d;
					if (shouldUpdateArea)
					{
						foreach (var singleRingPolygon in singleRingPolygons)
						{
							var singleRingArea = ((IArea)singleRingPolygon).Area;
							if (singleRingArea >= Parameters.MinimumArea)
							{
								var newAreaAmount = numericArea * (singleRingArea / totalAreaAmountdAfterDivision);
								if (newAreaAmount >= Parameters.MinimumArea)
								{
									totalNewAreaToFill += singleRingArea;
								}
							}
						}

						// Every part's scaled share fell below the minimum, so nothing is inserted
						// for this catchment.
						if (totalNewAreaToFill <= 0)
						{
							continue;
						}
					}

					foreach (var singleRingPolygon in singleRingPolygons)
					{
						var singleRingArea = ((IArea)singleRingPolygon).Area;

						if (singleRingArea < Parameters.MinimumArea)
						{
							continue;
						}

						var valueForModelArea = 0d;
						if (shouldUpdateArea)
						{
							valueForModelArea = numericArea * (singleRingArea / totalNewAreaToFill);
							// Repeats the first loop's test against the full total, so exactly the
							// parts counted in totalNewAreaToFill are inserted.
							if (numericArea * (singleRingArea / totalAreaAmountdAfterDivision) < Parameters.MinimumArea)
							{
								continue;
							}
						}

						var newFeatureBuffer = GdbUtils.CreateFeatureBuffer(newAreaElement.ESRIFeatureClass);

						// Model geometries are in the catchment reference; the part is projected
						// into the target class's reference before it is stored.
						GeometryUtils.Project(singleRingPolygon, newAreaElement.ESRISpatialReference);
						newFeatureBuffer.Shape = singleRingPolygon;

						newAreaElement.SetRowValue(newFeatureBuffer, newAreaElement.Fields.IDField.InternalName, newIds[idCursorIndex++]);
						newAreaElement.SetRowValue(newFeatureBuffer, "OriginCatchment", originCatchment);
						// Every new area gets these fixed runoff defaults plus the chosen
						// parameter set.
						newAreaElement.SetRowValue(newFeatureBuffer, "ParameterSetId", Parameters.RunoffParameter);
						newAreaElement.SetRowValue(newFeatureBuffer, "StoragesCount", 3);
						newAreaElement.SetRowValue(newFeatureBuffer, "StorageCoefficient", 0);
						newAreaElement.SetRowValue(newFeatureBuffer, "RunoffConcentration", (short)1);

						if (shouldUpdateArea)
						{
							newAreaElement.SetRowValue(newFeatureBuffer, "ModelAreaEnabled", true);
							newAreaElement.SetRowValue(newFeatureBuffer, "ModelArea", valueForModelArea);
						}

						writeCursor.InsertFeature(newFeatureBuffer);
					}
				}
			}
		}

		/// <summary>
		/// Two shares: building the scratch intersection, then scanning it. Each intersection row
		/// ties a virtual area to a catchment OID, and the row's ModelArea is subtracted from that
		/// catchment's remaining numeric area.
		/// </summary>
		private void SubtractVirtualAreasFromCatchmentArea(IFogProgressBar progressBar)
		{
			progressBar.PrepareSimpleTaskSharing(2);
			var areaElement = Structure["VirtualArea"];
			var catchmentElement = Structure["Catchment"];
			IFeatureClass intersection;
			using (var progressBarPart = progressBar.CreateShareCoverer())
			{
				intersection = GetCatchmentAndVirtualAreasIntersection(progressBarPart, catchmentElement, areaElement);
			}

			// The catchment OID column in the intersection is looked up under the name "FID_" plus
			// the catchment table name.
			var oidFieldIndex = intersection.FindField($"FID_{catchmentElement.DBName}");
			var modelAreaFieldIndex = intersection.FindField(areaElement.Fields.FindESRIName("ModelArea"));

			// Only virtual areas without OriginCatchment are taken here. Those with an origin are
			// subtracted by SubtractNewEstateAreasFromCatchmentArea, so no area is subtracted
			// twice.
			var baseFilter = FogQueryConstructor.FieldIsNullOrEmpty(areaElement, "OriginCatchment");

			var filter = GdbUtils.CreateQueryFilter(string.Empty, baseFilter);

			using (var progressBarPart = progressBar.CreateShareCoverer())
			{
				progressBarPart.Initialize(null, intersection.FeatureCount(null));
				using (var cursor = FOGCursor.MakeSearchCursor(intersection, filter, true))
				{
					foreach (var row in cursor.Rows)
					{
						progressBarPart.Step();
						var oidValue = (int)row.Value[oidFieldIndex];
						var modelArea = FogValuesConverter.ToNullableDouble(row.Value[modelAreaFieldIndex]);
						// Rows without ModelArea, or whose catchment is not in the model, leave
						// the numeric areas unchanged.
						if (modelArea == null)
						{
							continue;
						}

						if (!m_model.CatchmentIndexByCatchmentOid.ContainsKey(oidValue))
						{
							continue;
						}

						var index = m_model.CatchmentIndexByCatchmentOid[oidValue];
						m_model.NumericCatchmentAreasToFill[index] -= modelArea.Value;
					}
				}
			}

			// The intersection is a scratch class and is removed once its values have been read.
			GdbUtils.DeleteFeatureClass(intersection);
		}

		/// <summary>
		/// Virtual areas with VirtualLocation 0 are copied, with the four listed fields, into a
		/// point feature class. That class is intersected with the catchment class restricted to
		/// the collected OIDs, keeping CatchmentID.
		/// </summary>
		private IFeatureClass GetCatchmentAndVirtualAreasIntersection(IFogProgressBar progressBar, IFogElement catchmentElement, IFogElement areaElement)
		{
			progressBar.PrepareSimpleTaskSharing(2);

			var areaDataWriteFields = new[]
			{
				"Name",
				"VirtualLocation",
				"ModelArea",
				"OriginCatchment"
			};

			var areasFields = FogQueryConstructor.MakeFieldsList(areaElement, true, true, areaDataWriteFields);
			var baseFilter = FogQueryConstructor.FieldEquals(areaElement, "VirtualLocation", 0);
			var filter = GdbUtils.CreateQueryFilter(areasFields, baseFilter);

			IFeatureClass pointFeatureClassForVirtualAreas;
			using (var progressBarPart = progressBar.CreateShareCoverer())
			{
				var pointFeatureClassConstructor = new He7VirtualAreaPointFeatureClassConstructor(Structure, m_scratchWorkspaceFactory);
				pointFeatureClassForVirtualAreas = pointFeatureClassConstructor.GetPointFeatureClassForVirtualAreas(areaElement, filter, areaDataWriteFields, progressBarPart);
			}

			IQuickIntersectionClassConstructor intersectionConstructor;
			using (var progressBarPart = progressBar.CreateShareCoverer())
			{
				intersectionConstructor = m_intersectionClassConstructorFactory.CreateIntersectionClassConstructor(catchmentElement.ESRIFeatureClass, pointFeatureClassForVirtualAreas, progressBarPart);
			}

			var includedFieldNames = FogQueryConstructor.MakeFieldsList(catchmentElement, true, false, "CatchmentID");

			var whereClause = FogQueryConstructor.OidInList(catchmentElement, m_model.CatchmentOids);
			var intersectionFilter = GdbUtils.CreateQueryFilter(includedFieldNames, whereClause);
			return intersectionConstructor.CreateIntersection(intersectionFilter, null);
		}

		/// <summary>
		/// Subtracts, per catchment ID, the summed geometric area of virtual areas whose
		/// OriginCatchment equals that ID. Null IDs and IDs without such areas are left unchanged.
		/// </summary>
		private void SubtractNewEstateAreasFromCatchmentArea(IFogProgressBar progressBar)
		{
			progressBar.PrepareSimpleTaskSharing(2);
			IDictionary<string, double> geometryAreaByOriginCatchment;
			using (var progressBarPart = progressBar.CreateShareCoverer())
			{
				geometryAreaByOriginCatchment = GetNewEstateAreaByCatchmentName(progressBarPart);
			}

			using (progressBar.CreateShareCoverer())
			{
				progressBar.Initialize(Common.Properties.Resources.PROCESSING, m_model.AreaCount);
				for (var i = 0; i < m_model.AreaCount; i++)
				{
					var catchmentId = m_model.CatchmentIds[i];
					if (catchmentId != null && geometryAreaByOriginCatchment.ContainsKey(catchmentId))
					{
						var originArea = geometryAreaByOriginCatchment[catchmentId];
						m_model.NumericCatchmentAreasToFill[i] -= originArea;
					}
					progressBar.Step();
				}
			}
		}

		/// <summary>
		/// Example: virtual areas of 30 and 20 with OriginCatchment C1 yield C1 mapped to 50. Only
		/// areas whose origin is among the collected IDs are read.
		/// </summary>
		private IDictionary<string, double> GetNewEstateAreaByCatchmentName(IFogProgressBar progressBar)
		{
			var virtualAreaElement = Structure["VirtualArea"];
			IDictionary<string, double> geometryAreaByOriginCatchment = new Dictionary<string, double>();
			var inListClause = FogQueryConstructor.IdFieldInList(virtualAreaElement, "OriginCatchment", m_model.CatchmentIds);
			var filter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(virtualAreaElement, true, true, "OriginCatchment"), inListClause);
			progressBar.Initialize(Common.Properties.Resources.PROCESSING, virtualAreaElement.ESRIFeatureClass.FeatureCount(filter));

			using (var cursor = FOGCursor.MakeSearchCursor(virtualAreaElement, filter, true))
			{
				foreach (var shape in cursor.Features)
				{
					var catchment = virtualAreaElement.GetRowValue<string>(shape, "OriginCatchment");
					var area = ((IArea)shape.Shape).Area;
					if (geometryAreaByOriginCatchment.ContainsKey(catchment))
					{
						geometryAreaByOriginCatchment[catchment] += area;
					}
					else
					{
						geometryAreaByOriginCatchment.Add(catchment, area);
					}
					progressBar.Step();
				}
			}

			return geometryAreaByOriginCatchment;
		}

		/// <summary>
		/// Simplified in place before rings are counted and polygons exploded, since the Difference
		/// results from cutting may not be simple.
		/// </summary>
		private void SimplifyCatchmentGeometries()
		{
			var catchmentGeometryCount = m_model.AreaCount;
			for (var i = 0; i < catchmentGeometryCount; i++)
			{
				var catchmentGeometry = m_model[i];
				if (catchmentGeometry.IsNullOrEmpty())
				{
					continue;
				}

				GeometryUtils.Simplify(catchmentGeometry, true);
			}
		}

		private int CalculateAmountOfAreasToCreate()
		{
			var count = 0;
			var catchmentGeometryCount = m_model.AreaCount;
			for (var i = 0; i < catchmentGeometryCount; i++)
			{
				var catchmentGeometry = m_model[i];
				if (catchmentGeometry.IsNullOrEmpty())
				{
					continue;
				}

				// Each exterior ring can become one new feature, so their count is the number of
				// IDs to reserve.
				count += ((IPolygon4)catchmentGeometry).ExteriorRingCount;
			}

			return count;
		}

		/// <summary>
		/// For each runoff layer except VirtualArea and PointSource, the selected catchments are
		/// intersected with the layer. Each catchment polygon then loses the intersecting site
		/// pieces, and its numeric area to fill is reduced by their area.
		/// </summary>
		private void CutSiteAreasFromCatchmentGeometries(IFogProgressBar progressBar)
		{
			var ignoreLayers = new HashSet<string>() { "VirtualArea", "PointSource" };

			progressBar.PrepareSimpleTaskSharing(Structure.RunoffDataset.Layers.Count(siteLayer => !ignoreLayers.Contains(siteLayer.Element.InternalName)));

			var catchmentElement = Structure["Catchment"];
			var catchmentEnvelope = catchmentElement.ESRIFeatureClass.GetCommonEnvelope();

			foreach (var siteLayer in Structure.RunoffDataset.Layers)
			{
				var element = siteLayer.Element;
				if (ignoreLayers.Contains(element.InternalName))
				{
					continue;
				}

				// ModelArea-enabled features of this layer, keyed by ID, with their full geometric
				// area, used to scale ModelArea to the intersected piece.
				var geometryAreaByName = GetGeometryAreaByNameForModelAreaEnabledFeatures(element);

				using (var progressBarPart = progressBar.CreateShareCoverer())
				{
					progressBarPart.Initialize(null, m_model.AreaCount);
					var elementEnvelope = element.ESRIFeatureClass.GetCommonEnvelope();

					// A layer without features has no envelope and so nothing to cut; its progress
					// share is still closed by the using block.
					if (elementEnvelope.IsNullOrEmpty())
					{
						continue;
					}
					var catchmentElementIntersectionClass = new QuickIntersectionsCursorFactoryConstructor(m_intersectionClassConstructorFactory)
						.Construct(
							new QuickIntersectionFeatureClass(catchmentElement, catchmentEnvelope)
							{
								SelectedOids = m_model.CatchmentOids.ToArray()
							},
							new QuickIntersectionFeatureClass(element, elementEnvelope), QuickIntersectionAttributes.All);
					for (var i = 0; i < m_model.AreaCount; i++)
					{
						progressBarPart.Step();
						var fieldReferenceSite = m_model[i];
						try
						{
							if (fieldReferenceSite.IsNullOrEmpty())
							{
								continue;
							}

							// Reads only the intersection rows belonging to this catchment's OID.
							using (var cursor = FOGCursor.MakeSearchCursor(catchmentElementIntersectionClass.GetIntersectionsForContainerClass(m_model.GetCatchmentOidForOriginCatchment(i))))
							{
								var nameIndex = cursor.FindField(NAME_1);
								var modelAreaIndex = cursor.FindField(element.Fields.FindESRIName("ModelArea"));

								foreach (var row in cursor.Features)
								{
									if (row.Shape.IsNullOrEmpty())
									{
										continue;
									}

									var intersectedElement = GeometryUtils.Project((IPolygon)row.ShapeCopy, m_model.CalculationSpatialReference);

									// A piece that contains the whole catchment, or any piece once
									// the catchment is already null or empty, leaves no geometry
									// to fill. Otherwise a real overlap is cut away with
									// Difference.
									if (!GeometryUtils.IsNullOrEmpty(fieldReferenceSite) && !((IRelationalOperator)intersectedElement).Contains(fieldReferenceSite))
									{
										if (GeometryUtils.IsReallyIntersectingArea(intersectedElement, fieldReferenceSite))
										{
											var cutSite = ((ITopologicalOperator)fieldReferenceSite).Difference(intersectedElement);
											fieldReferenceSite.ReleaseComObject();
											fieldReferenceSite = (IPolygon)cutSite;
										}
									}
									else
									{
										fieldReferenceSite.ReleaseComObject();
										fieldReferenceSite = null;
									}

									var nameValue = (string)GdbUtils.GetRowValue(row, nameIndex);

									// For ModelArea-enabled features the ModelArea is scaled by
									// the share of the feature inside the catchment. Example:
									// feature of 200 with ModelArea 100 and a piece of 50
									// subtracts 100*50/200 = 25. Other features subtract the
									// piece's geometric area.
									if (geometryAreaByName != null && nameValue != null && geometryAreaByName.ContainsKey(nameValue))
									{
										var modelArea = (double)row.Value[modelAreaIndex];
										var originArea = geometryAreaByName[nameValue];
										// A near-zero feature area would make the ratio
										// meaningless, so such a feature subtracts nothing.
										if (originArea < 0.001)
										{
											continue;
										}

										var newArea = ((IArea)intersectedElement).Area;
										var areaToSubtract = modelArea * (newArea / originArea);
										m_model.NumericCatchmentAreasToFill[i] -= areaToSubtract;
									}
									else
									{
										m_model.NumericCatchmentAreasToFill[i] -= ((IArea)intersectedElement).Area;
									}
								}
							}

							// Stores the cut polygon, or null when fully covered, so later layers
							// and the insert step work on the reduced shape.
							m_model[i] = fieldReferenceSite;
						}
						catch (Exception exception)
						{
							// Only the two recognised COM error kinds mark this catchment as
							// failed and let the run continue. Anything else is rethrown and Fill
							// aborts the whole edit.
							var errorType = m_model.GetCatchmentErrorType(exception);
							if (errorType == CatchmentErrorType.Other)
							{
								throw;
							}
							m_model.InvalidateArea(i, exception, errorType);
						}
					}
				}
			}
		}

		/// <summary>
		/// Keys each ModelAreaEnabled feature by its ID field value. A repeated ID throws a
		/// validation error, since area lookup by ID would be ambiguous.
		/// </summary>
		private IDictionary<string, double> GetGeometryAreaByNameForModelAreaEnabledFeatures(IFogElement areaElement)
		{
			IDictionary<string, double> geometryAreaByName = new Dictionary<string, double>();
			var keyField = areaElement.Fields.IDFieldName;
			var areaFields = FogQueryConstructor.MakeFieldsList(areaElement, true, true, new[] { keyField, "ModelAreaEnabled" });
			var whereCondition = FogQueryConstructor.FieldIsTrue(areaElement, "ModelAreaEnabled");
			var filter = GdbUtils.CreateQueryFilter(areaFields, whereCondition);
			using (var cursor = FOGCursor.MakeSearchCursor(areaElement, filter, true))
			{
				foreach (var feature in cursor.Features)
				{
					var area = ((IArea)feature.Shape).Area;
					var name = areaElement.GetRowValue<string>(feature, keyField);
					if (geometryAreaByName.ContainsKey(name))
					{
						throw new FogValidationException(string.Format(Resources.AREA_OF_LAYER_HAS_NO_UNIQUE_NAME, name, areaElement.DisplayName));
					}
					geometryAreaByName.Add(name, area);
				}
			}

			return geometryAreaByName;
		}

		private FOGCursor CreateCatchmentsSearchCursor()
		{
			var catchmentElement = Structure["Catchment"];

			// Without DomainExtent all catchments are read; otherwise only those meeting the
			// extent.
			var filter = DomainExtent == null ?
				GdbUtils.CreateQueryFilter(string.Empty, string.Empty) :
				GdbUtils.CreateSpatialFilter(DomainExtent.CreateCopy(), catchmentElement.ESRIFeatureClass);
			filter.SubFields = FOGCursor.MakeFieldsList(catchmentElement, true, true, "CatchmentID");

			// The selection lives on the feature layer, so the selected-only cursor is opened on
			// the layer rather than the class.
			return Parameters.UseSelectedCatchmentsOnly ? FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureLayer, filter, true, CursorOptions.Selected) : FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, filter, true);
		}

		/// <summary>
		/// Resolves the target element and display name for the filling type. A type outside the
		/// four cases leaves both null, unlike the delete step, which falls back to Water.
		/// </summary>
		private IFogRunoffSourceAreaType CreateAreaTypeToFillCatchmentWith()
		{
			var element = (IFogElement)null;
			switch (Parameters.FillingAreaType)
			{
				case He7CatchmentFillingAreaType.Building:
					element = Structure["Building"];
					break;
				case He7CatchmentFillingAreaType.Road:
					element = Structure["Road"];
					break;
				case He7CatchmentFillingAreaType.Green:
					element = Structure["Green"];
					break;
				case He7CatchmentFillingAreaType.Water:
					element = Structure["Water"];
					break;
			}

			var name = (string)null;
			switch (Parameters.FillingAreaType)
			{
				case He7CatchmentFillingAreaType.Building:
					name = Resources.AREA_TYPE_BUILDING;
					break;
				case He7CatchmentFillingAreaType.Road:
					name = Resources.AREA_TYPE_ROAD;
					break;
				case He7CatchmentFillingAreaType.Green:
					name = Resources.AREA_TYPE_GREEN;
					break;
				case He7CatchmentFillingAreaType.Water:
					name = Resources.AREA_TYPE_WATER;
					break;
			}

			return new FogRunoffSourceAreaType() { IsSite = true, Element = element, Name = name };
		}

		/// <summary>
		/// Replaced at the start of each Fill by CollectActualCatchmentShapes; all later steps
		/// share it and index it by catchment position.
		/// </summary>
		private FillingModel m_model;

		private enum CatchmentErrorType
		{
			Other,
			UnknownComException,
			CatchmentTooSmall
		}

		/// <summary>
		/// Parallel lists share one index per collected catchment: polygon, remaining numeric area,
		/// OID and CatchmentID. CatchmentIndexByCatchmentOid maps an OID back to that index.
		/// Polygons shrink or become null as sites are cut, and numeric areas only decrease.
		/// </summary>
		private class FillingModel
		{
			public IDictionary<int, int> CatchmentIndexByCatchmentOid;

			public FillingModel(ISpatialReference calculationSpatialReference)
			{
				CalculationSpatialReference = calculationSpatialReference;
				AreaPolygons = new List<IPolygon>();
				NumericCatchmentAreasToFill = new List<double>();
				CatchmentOids = new List<int>();
				CatchmentIds = new List<string>();
				Failures = new Dictionary<int, He7CatchmentFillReportFailure>();
				CatchmentIndexByCatchmentOid = new Dictionary<int, int>();
			}

			public ISpatialReference CalculationSpatialReference { get; private set; }
			public IList<IPolygon> AreaPolygons { get; private set; }
			public IList<double> NumericCatchmentAreasToFill { get; private set; }
			public IList<int> CatchmentOids { get; private set; }
			public IList<string> CatchmentIds { get; private set; }
			public IDictionary<int, He7CatchmentFillReportFailure> Failures { get; private set; }

			public bool IsEmpty => AreaCount == 0;

			public int AreaCount => AreaPolygons.Count;

			/// <summary>
			/// Features with empty shapes are skipped, so indexes follow only non-empty catchments.
			/// A repeated OID would throw from the dictionary Add after the lists were already
			/// extended.
			/// </summary>
			public void AddAreaFromCatchmentFeature(IFeature catchmentFeature, string catchmentId)
			{
				if (catchmentFeature.Shape.IsNullOrEmpty())
				{
					return;
				}

				var catchmentSite = catchmentFeature.ShapeCopy as IPolygon;
				// Remaining numeric area starts as the full projected catchment area.
				catchmentSite = GeometryUtils.Project(catchmentSite, CalculationSpatialReference);

				AreaPolygons.Add(catchmentSite);
				NumericCatchmentAreasToFill.Add(((IArea)catchmentSite).Area);
				CatchmentOids.Add(catchmentFeature.OID);
				CatchmentIds.Add(catchmentId);
				CatchmentIndexByCatchmentOid.Add(catchmentFeature.OID, CatchmentOids.Count - 1);
			}

			public IPolygon this[int index]
			{
				get { return AreaPolygons[index]; }
				set { AreaPolygons[index] = value; }
			}

			public int GetCatchmentOidForOriginCatchment(int areaIndex)
			{
				return CatchmentOids[areaIndex];
			}

			public string GetCatchmentIdForOriginCatchment(int areaIndex)
			{
				return CatchmentIds[areaIndex];
			}

			public CatchmentErrorType GetCatchmentErrorType(Exception exception)
			{
				// Non-COM exceptions are Other. Among COM errors only these two codes are
				// classified; every other code is Other and is rethrown by the caller.
				if (!(exception is COMException)) return CatchmentErrorType.Other;
				if (((COMException)exception).ErrorCode == -2147220888)
				{
					return CatchmentErrorType.CatchmentTooSmall;
				}
				return ((COMException)exception).ErrorCode == -2147467259 ? CatchmentErrorType.UnknownComException : CatchmentErrorType.Other;
			}

			/// <summary>
			/// The area is read defensively because the failing polygon may itself be broken, and 0
			/// is reported then. Nulling the polygon makes later layers and the insert step skip
			/// this catchment; Failures is keyed by index, so it holds one entry per catchment.
			/// </summary>
			public void InvalidateArea(int areaIndex, Exception exception, CatchmentErrorType errorType)
			{
				var polygon = AreaPolygons[areaIndex];
				double area;
				try
				{
					area = ((IArea)polygon).Area;
				}
				catch
				{
					area = 0;
				}

				var catchmentOid = CatchmentOids[areaIndex];
				string interpretation;
				switch (errorType)
				{
					case CatchmentErrorType.CatchmentTooSmall:
						interpretation = string.Format(Resources.FILLED_CATCHMENT_AREA_IS_TOO_SMALL_TEMPLATE, catchmentOid, area);
						break;
					default:
						interpretation = string.Format(Resources.FAILED_TO_FILL_CATCHMENT_AREA_TEMPLATE, catchmentOid);
						break;
				}

				var report = new He7CatchmentFillReportFailure(catchmentOid)
				{
					FailureException = exception,
					Interpretation = interpretation
				};

				AreaPolygons[areaIndex] = null;
				Failures[areaIndex] = report;
			}

			/// <summary>
			/// Failures are reported in ascending catchment OID order, independent of processing
			/// order.
			/// </summary>
			public He7CatchmentFillReport ToReport()
			{
				var report = new He7CatchmentFillReport();
				foreach (var failure in Failures.Values.OrderBy(f => f.CatchmentOid))
				{
					report.AddFailure(failure);
				}

				return report;
			}
		}
	}
}
