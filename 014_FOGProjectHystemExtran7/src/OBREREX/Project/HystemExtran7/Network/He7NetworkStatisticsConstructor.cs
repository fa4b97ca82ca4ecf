/*
 * Computes the HystemExtran 7 network statistics on top of a shared base: which element layers to
 * read, the count and area captions, and the hydraulic and area figures.
 * HydraulicInformationStatistics walks the conduit pipes, either all of them or only the selected
 * ones. It adds up total length, tracks the lowest and highest pipe end levels, and builds a
 * volume from cross-section area times length, then has the base add manhole top levels.
 * AddBuildingsRoadsAreas sums connection-point areas, and in selection mode counts only those tied
 * to selected catchment parents. The two Initialize methods fill base mappings keyed by the same
 * element names the member list returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Network
{
	internal sealed class He7NetworkStatisticsConstructor : HeCoreNetworkStatisticsConstructor
	{
		/// <summary>
		/// Builds the element name list on first access and caches it in m_necessaryLayersName.
		/// Every later call returns that same list instance, so changes made to it persist.
		/// </summary>
		protected override System.Collections.Generic.IList<string> StatisticsMemeberElementNames
		{
			get
			{
				if (m_necessaryLayersName == null)
				{
					m_necessaryLayersName = new List<string>();
					m_necessaryLayersName.Add(StructureConstants.Manholes.ELEMENT_NAME);
					m_necessaryLayersName.Add(StructureConstants.Pipes.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Orifices.ELEMENT_NAME);
					m_necessaryLayersName.Add(StructureConstants.Pumps.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Weirs.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Basins.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Outlets.ELEMENT_NAME);
					m_necessaryLayersName.Add(StructureConstants.Catchments.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Buildings.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Roads.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Greens.ELEMENT_NAME);
					m_necessaryLayersName.Add(He7StructureConstants.Waters.ELEMENT_NAME);
				}
				return m_necessaryLayersName;
			}
		}

		/// <summary>
		/// Maps only the seven network element names to their count captions. Catchments and the
		/// surface elements are mapped in InitializeAreaNumberStatistics instead.
		/// </summary>
		protected override void InitializeElementNumberStatistics()
		{
			m_elementsNumberGroupItemsMapping.Add(StructureConstants.Manholes.ELEMENT_NAME, Resources.STATISTICS_MANHOLES);
			m_elementsNumberGroupItemsMapping.Add(StructureConstants.Pipes.ELEMENT_NAME, Resources.STATISTICS_PIPES);
			m_elementsNumberGroupItemsMapping.Add(He7StructureConstants.Orifices.ELEMENT_NAME, Resources.STATISTICS_ORIFICES);
			m_elementsNumberGroupItemsMapping.Add(StructureConstants.Pumps.ELEMENT_NAME, Resources.STATISTICS_PUMPS);
			m_elementsNumberGroupItemsMapping.Add(He7StructureConstants.Weirs.ELEMENT_NAME, Resources.STATISTICS_WEIRS);
			m_elementsNumberGroupItemsMapping.Add(He7StructureConstants.Basins.ELEMENT_NAME, Resources.STATISTICS_BASINS);
			m_elementsNumberGroupItemsMapping.Add(He7StructureConstants.Outlets.ELEMENT_NAME, Resources.STATISTICS_OUTLETS);
		}

		protected override IDictionary<string, object> HydraulicInformationStatistics()
		{
			Dictionary<string, object> hydraulicInformationStatistics = new Dictionary<string, object>();

			// Both stay null until some pipe supplies a level, so a run with no levels reports NA
			// rather than 0.
			double? minMinLevels = null;
			double? maxMaxLevels = null;

			// Filtrs length and level
			double lengthSum = 0;
			// Running sum of area times length over all pipes, which gives the stored volume; -1
			// marks that some pipe's area could not be found.
			double areaMultiplyLengthSum = 0;

			// Only pipes whose structure type field equals the numeric value of
			// HePipeStructureType.Conduit are read. The {1:d} format writes the enum as an
			// integer, so the where clause compares numbers and orifices, pumps, weirs and other
			// link types are left out.
			IFogElement pipes = Structure[StructureConstants.Pipes.ELEMENT_NAME];
			// Let's get all conduit pipes
			IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty,
			                                                 string.Format("{0}={1:d}", pipes.Fields.FindESRIName(He7StructureConstants.Pipes.STRUCTURE_TYPE), HePipeStructureType.Conduit));

			// In selection mode only the selected pipe features are read, otherwise all of them;
			// the filter is released after the cursor's using block has ended.
			using (var cursor = FOGCursor.MakeSearchCursor(pipes.ESRIFeatureLayer, filter, true, (IsSelectionStatistics ? CursorOptions.Selected : CursorOptions.All)))
			{
				// Created once and reused for every pipe that has a cross-section type but no
				// stored area.
				He7CrossSectionCalculator crossSectionCalculator = new He7CrossSectionCalculator(Structure);

				// Is I need to find area of all pipes
				bool calculateArea = true;

				foreach (IFeature pipeFeature in cursor.Features)
				{
					double? fromLevel = pipes.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.FROM_LEVEL);
					double? toLevel = pipes.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.TO_LEVEL);
					double? length = pipes.GetNullableRowValue<double>(pipeFeature, StructureConstants.Pipes.LENGTH);
					// A missing length counts as 0, so that pipe adds nothing to the length sum or
					// the volume.
					double tempLength = length == null ? 0 : length.Value;
					lengthSum += tempLength;

					// Once one pipe's area is unknown, no area is read for the remaining pipes and
					// the volume stays at -1.
					if (calculateArea)
					{
						// A stored area is used first; the calculator is asked only when it is
						// null and a cross-section type is set. Example: an area of 0.5 m² and a
						// length of 100 m add 50 m³.
						double? areaValue = pipes.GetNullableRowValue<double>(pipeFeature, He7StructureConstants.Pipes.CROSS_SECTION_AREA);
						double localArea = Double.NaN;
						if (areaValue != null)
						{
							localArea = areaValue.Value;
						}
						else
						{
							string crossSectionTypeName = pipes.GetRowValue<string>(pipeFeature, He7StructureConstants.Pipes.CROSS_SECTION_TYPE);
							if (!string.IsNullOrEmpty(crossSectionTypeName))
							{
								double? pipeArea = crossSectionCalculator.GetArea(pipeFeature);
								localArea = pipeArea == null ? Double.NaN : pipeArea.Value;
							}
						}
						// NaN means neither a stored nor a computed area was available for this
						// pipe.
						if (!Double.IsNaN(localArea))
						{
							areaMultiplyLengthSum += (localArea * tempLength);
						}
						else
						{
							// Nonexisted area - we cannot claculate 
							areaMultiplyLengthSum = -1;
							calculateArea = false;
						}
					}

					// LevelMinMax
					if (fromLevel != null)
					{
						// Both ends of every pipe feed one shared min and max. Example: pipes with
						// levels (12.5, 12.1) and (11.8, null) give min 11.8 and max 12.5, and the
						// null end is skipped.
						if (minMinLevels != null)
						{
							minMinLevels = Math.Min(fromLevel.Value, minMinLevels.Value);
						}
						else
						{
							minMinLevels = fromLevel.Value;
						}
						if (maxMaxLevels != null)
						{
							maxMaxLevels = Math.Max(fromLevel.Value, maxMaxLevels.Value);
						}
						else
						{
							maxMaxLevels = fromLevel.Value;
						}
					}
					if (toLevel != null)
					{
						if (minMinLevels != null)
						{
							minMinLevels = Math.Min(toLevel.Value, minMinLevels.Value);
						}
						else
						{
							minMinLevels = toLevel.Value;
						}

						if (maxMaxLevels != null)
						{
							maxMaxLevels = Math.Max(toLevel.Value, maxMaxLevels.Value);
						}
						else
						{
							maxMaxLevels = toLevel.Value;
						}
					}
				}
			}
			CommonUtils.ReleaseComObject(filter);
			// Add Manholes topLevels
			base.AddManholeTopLevels(hydraulicInformationStatistics, IsSelectionStatistics);

			// Levels are rounded to the network precision, while length and volume always use 2
			// decimals; a -1 volume stays -1 after rounding.
			int precision = NetworkPrecision;
			// PipesLevelsMinMax
			hydraulicInformationStatistics.Add(Resources.PIPE_LEVELS,
			                                   new object[] {(minMinLevels == null) ? FOG.Common.Properties.Resources.NA : (object)Math.Round(minMinLevels.Value, precision), (maxMaxLevels==null)?FOG.Common.Properties.Resources.NA:(object)Math.Round(maxMaxLevels.Value,precision)});
			// PipesLength
			hydraulicInformationStatistics.Add(Resources.PIPE_LENGTH, Math.Round(lengthSum, 2));
			// Volume 
			hydraulicInformationStatistics.Add(Resources.VOLUME, Math.Round(areaMultiplyLengthSum, 2));

			return hydraulicInformationStatistics;
		}

		protected override double CalculateInhabitantsByAreasAndDensities(Dictionary<string, double> densities, Dictionary<string, double> areas)
		{
			return 0;
		}

		/// <summary>
		/// Sums total, building and road areas from connection points. In selection mode it counts
		/// only points whose ID matches a selected feature of the catchment's connection-point
		/// parent element.
		/// </summary>
		protected override void AddBuildingsRoadsAreas(IDictionary<string, object> areasNumberGroup)
		{
			double impAreas = 0;
			double bAreas = 0;
			double tAreas = 0;

			// Null outside selection mode; the IsSelectionStatistics check in the loop below
			// short-circuits before the set is used.
			HashSet<string> cPoints = null;
			if (IsSelectionStatistics)
			{
				cPoints = new HashSet<string>();
				string catchesItemParentName = Structure.Catchment.ConnectionPointParent;
				IFogElement catchesItemParent = Structure[catchesItemParentName];
				IFogField catchesIDField = catchesItemParent.Fields.IDField;

				// The where clause drops parent rows whose ID is null, and the HashSet collapses
				// duplicate IDs.
				IQueryFilter filter =
					GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(catchesItemParent, true, false, new[] {catchesIDField.InternalName}),
					                           string.Format("{0} IS NOT NULL", catchesIDField.ESRIName));
				using (var cursor = FOGCursor.MakeSearchCursor(catchesItemParent.ESRIFeatureLayer, filter, true, CursorOptions.Selected))
				{
					foreach (IFeature cFeature in cursor.Features)
					{
						string cpoint = (string) GdbUtils.GetRowValue(cFeature, catchesIDField.ESRIIndex);
						cPoints.Add(cpoint);
					}
				}
				CommonUtils.ReleaseComObject(filter);
			}

			IFogElement connectionPoints = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
			IFogField connectIDField = connectionPoints.Fields.IDField;

			// Reads the whole connection-point feature class rather than a layer selection; the
			// loop does the filtering by the collected IDs.
			using (var cursor = FOGCursor.MakeSearchCursor(connectionPoints.ESRIFeatureClass, null, true))
			{
				foreach (IFeature cFeature in cursor.Features)
				{
					string catchName = (string) GdbUtils.GetRowValue(cFeature, connectIDField.ESRIIndex);
					if (!IsSelectionStatistics || (!string.IsNullOrEmpty(catchName) && cPoints.Contains(catchName)))
					{
						double? area = connectionPoints.GetNullableRowValue<double>(cFeature, He7StructureConstants.ConnectionPoints.TOTAL_AREA);
						// Null area values count as 0.
						double totalArea = (area == null) ? 0 : area.Value;

						double? building = connectionPoints.GetNullableRowValue<double>(cFeature, He7StructureConstants.ConnectionPoints.BUILDING_AREA);
						double buildingArea = (building == null) ? 0 : building.Value;

						double? road = connectionPoints.GetNullableRowValue<double>(cFeature, He7StructureConstants.ConnectionPoints.ROAD_AREA);
						double roadArea = (road == null) ? 0 : road.Value;

						bAreas += buildingArea;
						// Impervious area is building plus road, and road area is later recovered
						// as impervious minus building. Example: points with building 100 and road
						// 50, and building 20 and road null, give impervious 170, building 120 and
						// road 50.
						impAreas += roadArea + buildingArea;
						tAreas += totalArea;
					}
				}
			}

			// Every area figure is rounded to 4 decimals.
			areasNumberGroup.Add(Resources.TOTAL_AREA, Math.Round(tAreas, 4));
			areasNumberGroup.Add(Resources.IMPERVIOUS_AREA, Math.Round(impAreas, 4));
			areasNumberGroup.Add(Resources.BUILDING_AREA, Math.Round(bAreas, 4));
			areasNumberGroup.Add(Resources.ROAD_AREA, Math.Round(impAreas - bAreas, 4));
		}

		/// <summary>
		/// Maps the catchment and the four surface element names to their area captions. Together
		/// with the count mapping, this covers every name in StatisticsMemeberElementNames.
		/// </summary>
		protected override void InitializeAreaNumberStatistics()
		{
			m_areasNumberGroupItemsMapping.Add(StructureConstants.Catchments.ELEMENT_NAME, Resources.STATISTICS_CATCHMENTS);
			m_areasNumberGroupItemsMapping.Add(He7StructureConstants.Buildings.ELEMENT_NAME, Resources.STATISTICS_BUILDINGS);
			m_areasNumberGroupItemsMapping.Add(He7StructureConstants.Roads.ELEMENT_NAME, Resources.STATISTICS_ROADS);
			m_areasNumberGroupItemsMapping.Add(He7StructureConstants.Greens.ELEMENT_NAME, Resources.STATISTICS_GREEN_AREAS);
			m_areasNumberGroupItemsMapping.Add(He7StructureConstants.Waters.ELEMENT_NAME, Resources.STATISTICS_WATER);
		}
	}
}
