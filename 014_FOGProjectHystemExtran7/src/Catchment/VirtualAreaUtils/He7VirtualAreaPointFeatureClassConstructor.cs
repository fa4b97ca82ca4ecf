using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Utils;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.VirtualAreaUtils
{
	/// <summary>
	/// Constructs feature classes of points with meta information for the 
	/// given set of areas that lies within a virtual area.
	/// </summary>
	internal class He7VirtualAreaPointFeatureClassConstructor
	{
		#region Variables
		private readonly IFogStructure m_structure;
		private readonly IScratchWorkspaceFactory m_scratchWorkspaceFactory;
		/// <summary>
		/// A fixed name is safe because every call creates a fresh scratch workspace for the point
		/// class.
		/// </summary>
		private const string FEATURE_CLASS_NAME = "VirtualAreasAsPoints";
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="He7VirtualAreaPointFeatureClassConstructor"/> class.
		/// </summary>
		/// <param name="structure">Used to access referenced objects.</param>
		public He7VirtualAreaPointFeatureClassConstructor(IFogStructure structure, IScratchWorkspaceFactory scratchWorkspaceFactory)
		{
			m_structure = structure;
			m_scratchWorkspaceFactory = scratchWorkspaceFactory;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates a point feature class that contains rows of fields specified within
		/// fieldnames. Each row result from an feature within the specified area element
		/// that is not empty. The spatial information of created points is the approximated
		/// center for each entity read by the filter from the specified area element
		/// (see <see cref="He7SafeAreaCentroidProvider"/>).
		/// </summary>
		/// <param name="areaElement">
		/// Contains entities that are to be used within the point feature class.
		/// </param>
		/// <param name="areaFilter">
		/// Filter for entities in area element.
		/// </param>
		/// <param name="fieldNames">
		/// Defines the columns/value pairs for each row in the resulting point feature
		/// class.
		/// </param>
		/// <param name="progressBar">
		/// Used to report current activity.
		/// </param>
		/// <returns>
		/// The created point feature class.
		/// </returns>
		public IFeatureClass GetPointFeatureClassForVirtualAreas
			(IFogElement areaElement, IQueryFilter areaFilter,
			 string[] fogFieldNames, IFogProgressBar progressBar)
		{
			// Progress bar cover 2 'generic' tasks
			progressBar.PrepareSimpleTaskSharing(2);

			// Obtain all the information from the specified area (i. e. coordinates and field values).
			// Current progresses coverage: 0 of 2. 
			RowRepresentation[] rowsWithinAreas;
			// The progress bar is split into two equal shares: reading the areas, then inserting
			// the points.
			IFeatureClass pointClass;
			Dictionary<string, int> fieldIndices = null;
			using (IFogProgressBar subProgressBar = progressBar.CreateShareCoverer())
				rowsWithinAreas = GetRowContent(areaElement, areaFilter, fogFieldNames, subProgressBar);

			//Create a point feature class with explicit field names. Use LookUpField
			//to know the mapping between the fog field name and ESRI field name.
			//Current progresses coverage: 1 of 2. 
			pointClass = GdbUtils.CreateFeatureClass(m_scratchWorkspaceFactory.CreateNewScratchWorkspace(),
													 FEATURE_CLASS_NAME,
													 esriGeometryType.esriGeometryPoint,
													 areaElement.ESRISpatialReference);
			// The field is created with the ESRI name, alias, type and length of the source field,
			// so values can be copied without conversion.
			foreach (string fogFieldName in fogFieldNames)
			{
				// Retrieve esri field name
				IField esriField = areaElement.Fields.FindESRIField(fogFieldName);

				// Create field with the specified name and type
				GdbUtils.CreateAndAddField((ITable)pointClass, esriField.Name,
										   esriField.AliasName ?? esriField.Name,
										   esriField.Type,
										   esriField.Length,
										   null, true);
			}
			// Maps each fog field name to its index in the new point class; a duplicate name in
			// fogFieldNames would throw here.
			fieldIndices = new Dictionary<string, int>();

			// Prepare access to fields
			foreach (string fogFieldName in fogFieldNames)
			{
				// FindField returns -1 for a missing field, so the name lookup must match the name
				// used when the field was created.
				string esriFieldName = areaElement.Fields.FindESRIName(fogFieldName);
				int esriIndex = pointClass.Fields.FindField(esriFieldName);
				fieldIndices.Add(fogFieldName, esriIndex);
			}

			// Insert points with collected information.
			using (IFogProgressBar subProgressBar = progressBar.CreateShareCoverer())
			{
				// The total is the number of rows that were read, not the feature count, because
				// rows without a shape were already dropped.
				subProgressBar.Initialize(Resources.CREATE_CENTER_POINT_FEATURE_CLASS_FOR_VIRTUAL_AREAS, rowsWithinAreas.Length);
				using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(pointClass))
				{
					foreach (RowRepresentation row in rowsWithinAreas)
					{
						// Create datarow containing the spatial information
						IFeatureBuffer pointToInsert = GdbUtils.CreateFeatureBuffer(pointClass);
						// Each point gets its own copy so the stored centroid is not shared with
						// the inserted feature.
						pointToInsert.Shape = GeometryUtils.CreateCopy(row.Shape);

						// Add field entries for all read entries.
						foreach (KeyValuePair<string, object> fieldInformation in row.Values)
						{
							// Retrieve database field index by name.
							int esriFieldIndex = fieldIndices[fieldInformation.Key];

							// Write value to output row
							GdbUtils.SetRowValue(pointToInsert, esriFieldIndex, fieldInformation.Value);
						}

						// Add new point to layer.
						insertCursor.InsertFeature(pointToInsert);

						// Update progress
						subProgressBar.Step();
					}
				}
			}

			// Return point class
			return pointClass;
		}

		/// <summary>
		/// Retrieves all relevant information from the specified area element and search criteria.
		/// </summary>
		/// <param name="areaElement">Contains entities that are to be used within the background calculation.</param>
		/// <param name="filter">Filter for entities in area element or <see langword="null"/>.</param>
		/// <param name="fieldNames">Defines the columns/value pairs for each row in areaElement.</param>
		/// <param name="progressBar">Used to report current activity.</param>
		/// <returns>An array of row representations containing the required columns with associated values.</returns>
		private RowRepresentation[] GetRowContent(IFogElement areaElement, IQueryFilter filter, string[] fogFieldNames, IFogProgressBar progressBar)
		{
			// Row representations
			List<RowRepresentation> rows = new List<RowRepresentation>();

			// Read total feature count for current task for a progress bar
			progressBar.Initialize(Resources.CREATE_CENTER_POINT_FEATURE_CLASS_FOR_VIRTUAL_AREAS,
								   areaElement.ESRIFeatureClass.FeatureCount(filter));

			// Prepare cursor
			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(areaElement, filter, true))
			{
				// Read all matching areas
				foreach (IFeature area in cursor.Features)
				{
					// Update progress bar
					progressBar.Step();

					//If the shape of the features is not empty, append its related values to the
					//resulting set.
					if (area.Shape != null)
					{
						// Create empty row
						RowRepresentation representation = new RowRepresentation();

						// Retrieve center for current row
						representation.Shape = He7SafeAreaCentroidProvider.GetCentroid(area.Shape);

						// Retrieve remaining fields.
						foreach (string fogFieldName in fogFieldNames)
						{
							// retrieve value of field
							object value = areaElement.GetRowValue(area, fogFieldName);

							// store value
							representation.Values[fogFieldName] = value;
						}

						// Add resulting row
						rows.Add(representation);
					}
				}
			}

			// Return prepared rows
			return rows.ToArray();
		}
		#endregion

		#region Nested classes
		/// <summary>
		/// Describes a rows state within an IFeatureClass.
		/// </summary>
		private class RowRepresentation
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="RowRepresentation"/> class.
			/// </summary>
			public RowRepresentation()
			{
				// The dictionary is keyed by fog field name, which is the same key as fieldIndices
				// when the rows are written.
				Values = new Dictionary<string, object>();
			}

			/// <summary>
			/// Gets or sets the shape.
			/// </summary>
			/// <value>
			/// The shape.
			/// </value>
			public IGeometry Shape { get; set; }

			/// <summary>
			/// Gets the dictionary containing field names and their values.
			/// </summary>
			/// <value>
			/// The values.
			/// </value>
			public IDictionary<string, object> Values { get; }
		}
		#endregion
	}
}
