using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
	/// <summary>
	///     Visualizer summarizing all entites inside site areas.
	/// </summary>
	internal class CatchmentVisualizerSiteAreas : CatchmentVisualizer
	{
		#region Variables
		// Element names
		private string[] ElementNames = new[]
		{
			"Building",
			"Green",
			"Road",
			"Water",
			"VirtualArea"
		};
		#endregion

		#region Construction
		/// <summary>
		///     Initializes a new instance of the <see cref="CatchmentVisualizerSiteAreas"/> class.
		/// </summary>
		/// <param name="structure">See <see cref="IFogStructure"/>.
		/// </param>
		/// <param name="outputWorkspace">
		///     See <see cref="IFeatureWorkspace"/>.
		/// </param>
		public CatchmentVisualizerSiteAreas
			(IFogStructure structure, IWorkspace outputWorkspace)
			: base(structure, outputWorkspace)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		///		See <see cref="CatchmentVisualizer.OutputFeatureClassName"/>.
		/// </summary>
		protected override string OutputFeatureClassName
		{
			get
			{
				return "SiteArea";
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.FeatureLayerName"/>.
		/// </summary>
		protected override string FeatureLayerName
		{
			get
			{
				return Resources.SITE_AREA_CATCHMENT;
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.AdditionalFields"/>.
		/// </summary>
		protected override string[] AdditionalFields
		{
			get
			{
				return new[]
				{
					"ParameterSetId"
				};
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.HasSealingDegree"/>.
		/// </summary>
		protected override bool HasSealingDegree
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		///		See <see cref="CatchmentVisualizer.Color"/>.
		/// </summary>
		protected override int Color
		{
			get
			{
				return GraphicalUtils.GetRGBColor(255, 255, 153);
			}
		}
		#endregion

		#region Methods (CatchmentVisualizer)
		/// <summary>
		///     <inheritdoc cref="CatchmentVisualizer.Visualize"/>
		/// </summary>
		public override void Visualize(IHe7GroupFilter group, string metaGroupName, int postfix)
		{
			// Each entity counts once toward the total; it also counts toward the sealed area when
			// its runoff parameter set is flagged sealed.
			CatchmentStatistics statistics = GetCatchmentStatistics(group);
			IGeometry geometry = GetGeometry(group, postfix);

			ShowResultsAsLayer(geometry, statistics, metaGroupName, group.Name, postfix);
		}
		#endregion

		#region Methods (private)
		/// <summary>
		///    Retrieves the catchment statistics like total size and sealing degree
		///    for the specified <paramref name="group"/>.
		/// </summary>
		/// <returns>
		///     See <see cref="CatchmentStatistics"/>.
		/// </returns>
		private CatchmentStatistics GetCatchmentStatistics(IHe7GroupFilter group)
		{
			// Statistics
			double totalArea = 0;
			// Both sums are in the units of ModelArea or of the shape's area, so mixing them
			// assumes the same area unit throughout.
			double sealedArea = 0;

			// Get set of sealed runoff parameters to check the sealing degree for inner entities.
			HashSet<string> sealedRunoffParameterSet = GetSealedRunoffParameterIds();

			// Every element type in ElementNames adds to one set of sums, so an entity type left
			// out of the list is missing from both the total and the sealed area.
			foreach (string elementName in ElementNames)
			{
				// Get element
				IFogElement element = m_structure[elementName];
				// Create query filter
				IQueryFilter filter = CreateQueryFilter(element, group);
				// Get all elements in group
				using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, filter, true))
				{
					foreach (IFeature sealedEntity in cursor.Features)
					{
						// Stays null when the shape is not an IArea or ModelArea is null; such
						// entities are skipped entirely rather than counted as zero.
						double? entityArea = null;
						// Read model area of site area or virtual area
						if (element.InternalName == "VirtualArea" ||
							element.GetNullableRowValue<bool>(sealedEntity,
															  "ModelAreaEnabled") == true)
							entityArea = element.GetNullableRowValue<double>(sealedEntity, "ModelArea");
						else
						{
							// Read full area
							IArea esriArea = sealedEntity.Shape as IArea;
							// A null shape, or one that is not an area, leaves entityArea null and
							// the entity is ignored.
							if (esriArea != null) entityArea = esriArea.Area;
						}

						// Check if read was successful
						if (entityArea != null)
						{
							// Fine, update the total size
							totalArea += entityArea.Value;

							// Retrieve the runoff parameter set of that entity.
							string runoffParameterSetId = element.GetRowValue<string>(sealedEntity, "ParameterSetId");

							// Add the area to the sealed areas if its runoff parameter set is sealed.
							if (!string.IsNullOrEmpty(runoffParameterSetId) &&
								sealedRunoffParameterSet.Contains(runoffParameterSetId))
								sealedArea += entityArea.Value;
						}
					}
				}
			}

			// Retrieve average sealing degree
			double sealingDegree = 0.0;
			// Guards against dividing by zero for a group with no readable area; the sealing
			// degree is then reported as 0.
			if (totalArea > 0)
				sealingDegree = sealedArea / totalArea;

			// Return statistics
			return new CatchmentStatistics()
			{
				SealedArea = sealedArea,
				SealingDegree = sealingDegree * 100,
				TotalArea = totalArea
			};
		}

		/// <summary>
		///     Creates a set of string with runoff parameters that are sealed.
		/// </summary>
		/// <returns>
		///     A <see cref="HashSet{T}"/> of strings containing all sealed runoff parameter names.
		/// </returns>
		private HashSet<string> GetSealedRunoffParameterIds()
		{
			// Set of sealed runoff parameters
			HashSet<string> sealedRunoffParmaeterSet = new HashSet<string>();

			// Get runoff parameter element
			IFogElement runoffParameterElement = m_structure["RunoffParameters"];

			// The set holds the Name of each sealed parameter row, while entities are matched on
			// ParameterSetId, so both must use the same identifier values.
			using (FOGCursor runoffParamsCursor = FOGCursor.MakeSearchCursor(runoffParameterElement, null, true))
			foreach (IRow row in runoffParamsCursor.Rows)
			{
				He7AreaType? areaType = runoffParameterElement.GetNullableRowValue<He7AreaType>(row, "Type");
				// A null Type never equals Sealed, so parameter rows without a type are treated as
				// unsealed.
				if (areaType == He7AreaType.Sealed)
				{
					string name = runoffParameterElement.GetRowValue<string>(row, "Name");
					sealedRunoffParmaeterSet.Add(name);
				}
			}

			return sealedRunoffParmaeterSet;
		}

		/// <summary>
		///     Creates a geometry representing the union of the geometries of all site area
		///     entities within the supplied <paramref name="group"/>.
		/// </summary>
		/// <returns>
		///     See <see cref="IGeometry"/>
		/// </returns>
		private IGeometry GetGeometry(IHe7GroupFilter group, int postfix)
		{
			// The union is built from a temporary feature class and not from statistics, so
			// entities without a shape drop out of the outline while ModelArea-only entities still
			// count in the totals.
			return GeometryUtils.MakePolygonUnion(CreateTemporaryFeatureClassContainingAll(group, postfix), null);
		}

		/// <summary>
		///     Creates a temporary feature class containing spatial information of all site areas
		///     within the supplied <paramref name="group"/>.
		/// </summary>
		/// <returns>
		///     See <see cref="IFeatureClass"/>.
		/// </returns>
		private IFeatureClass CreateTemporaryFeatureClassContainingAll(IHe7GroupFilter group, int postfix)
		{
			// Prepare the output feature class.
			string outputFeatureClassName = "AllSiteArea" + "_" + postfix.ToString();
			// The spatial reference of the first element type is used for every element, so all
			// element types are expected to share one spatial reference.
			ISpatialReference spatialReference = m_structure[ElementNames[0]].ESRISpatialReference;
			IFeatureClass outputFeatureClass =
				GdbUtils.CreateFeatureClass(m_outputWorkspace, outputFeatureClassName,
											esriGeometryType.esriGeometryPolygon,
											spatialReference);
			// The postfix in the class name keeps calls for different groups from colliding in the
			// same output workspace.
			using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(outputFeatureClass, true))
			{
				// Read all input rows, merge rows accordingly and write them in the
				// resulting feature class.
				IFeatureBuffer buffer = outputFeatureClass.CreateFeatureBuffer();
				foreach (string elementName in ElementNames)
				{
					// Read all matching elements.
					IFogElement element = m_structure[elementName];
					IQueryFilter filter = CreateQueryFilter(element, group);

					using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(element, filter, true))
					{
						foreach (IFeature sealedEntity in searchCursor.Features)
						{
							// Null or empty shapes are skipped so the union only receives real
							// polygons.
							if (!GeometryUtils.IsNullOrEmpty(sealedEntity.Shape))
							{
								// Write the geometry into the output layer.
								buffer.Shape = sealedEntity.ShapeCopy;
								// ShapeCopy is written rather than Shape so the inserted geometry
								// is not the source feature's own instance.
								insertCursor.InsertFeature(buffer);
							}
						}
					}
				}
			}

			return outputFeatureClass;
		}
		#endregion
	}
}
