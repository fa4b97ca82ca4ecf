using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Defines a element with a specified "fog name" (that is, invariant name of the element).
	/// </summary>
	public interface IFogDataLayerSet
	{
		/// <summary>
		/// Name fixed in the program, unlike DBName, which may differ per database.
		/// </summary>
		string InternalName { get; }

		/// <summary>
		/// Gets the name of the element in the structure.
		/// </summary>
		string DBName { get; }

		/// <summary>
		/// Name shown to the user.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// Geometry type of the features.
		/// </summary>
		GeometryType GeometryType { get; }

		/// <summary>
		/// Underlying table; the feature class members apply only when IsFeatureClass is true.
		/// </summary>
		ITable ESRITable { get; }
		/// <summary>
		/// Row and feature counts query the current data.
		/// </summary>
		int RowCount { get; }

		/// <summary>
		/// Fields of the data set.
		/// </summary>
		IDbSetFields Fields { get; }

		bool IsFeatureClass { get; }
		IFeatureClass ESRIFeatureClass { get; }
		/// <summary>
		/// Feature class as shown on the map.
		/// </summary>
		IFeatureClass VisibleFeatureClass { get; }

		int FeatureCount { get; }
		bool IsEmpty { get; }
		ISpatialReference ESRISpatialReference { get; }
		/// <summary>
		/// Row values are read and written by internal field name, not database name.
		/// </summary>
		void SetRowValue(IRowBuffer rowBuffer, string internalFieldName, object value);
		object GetRowValue(IRowBuffer rowBuffer, string internalFieldName);
		/// <summary>
		/// Returns null when the value is empty.
		/// </summary>
		T? GetNullableRowValue<T>(IRowBuffer rowBuffer, string internalFieldName)
			where T : struct;
		T GetRowValue<T>(IRowBuffer rowBuffer, string internalFieldName)
			where T : class;
		/// <summary>
		/// CreateRow wraps an existing row by OID; CreateNewRow and its variant with defaults
		/// create new rows.
		/// </summary>
		IFogRow CreateRow(int oid);
		IFogRow CreateNewRow();
		IFogRow CreateNewRowInitializedWithDefaults();
		/// <summary>
		/// Geometry definition of the feature class.
		/// </summary>
		IGeometryDef EsriGeometryDefinition { get; }
		/// <summary>
		/// Layer members apply only when IsFeatureLayer is true.
		/// </summary>
		IFeatureLayer ESRIFeatureLayer { get; }
		bool IsFeatureLayer { get; }

		/// <summary>
		/// Database context that contains this data set.
		/// </summary>
		IFogDbContext DbContext { get; }
	}
}
