using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	/// <summary>
	/// Handles operations to use a dataset to make assignments to other datasets.
	/// This is mostly relevant for runoff source and catchment datasets, which need to be aware of and maintain
	/// links from model datasets to runoff sources.
	/// </summary>
	public interface IFogAssignableDataset
	{
		/// <summary>
		/// The element whose features constitute this assignable dataset.
		/// </summary>
		IFogElement Element { get; }

		/// <summary>
		/// The field in the element that contains IDs that can be assigned.
		/// </summary>
		IFogField IdField { get; }

		/// <summary>
		/// Constructs a query filter that operates on all features with valid ID fields (i.e. which can be assignable entities).
		/// </summary>
		IQueryFilter CreateAllValidQuery();

		/// <summary>
		/// Constructs a query filter that operates on all features (be it with valid or invalid ID).
		/// </summary>
		IQueryFilter CreateQueryForAll();
	}
}
