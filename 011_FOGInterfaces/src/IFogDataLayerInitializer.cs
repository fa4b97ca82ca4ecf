using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	/// <summary>
	/// Finds or creates the tables behind data layers.
	/// </summary>
	public interface IFogDataLayerInitializer
	{
		/// <summary>
		/// Looks for a table with the defined definition. 
		/// If it exists in the structure, return existing table. 
		/// Otherwise, create new table and return it.
		/// </summary>
		/// <returns>A table that satisfies the definition.</returns>
		ITable LocateTable(IFogPublicDbSetDefinition definition, IFogDbContext structure);

		/// <summary>
		/// Creates a new, empty data layer definition.
		/// </summary>
		IFogPublicDbSetDefinition CreateDataLayerDefinition();
	}
}
