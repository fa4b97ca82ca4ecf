using ESRI.ArcGIS.Geodatabase;
using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Used for automatic or semi-automatic updating program datasets, which are used to represent a feature or its additional data.
	/// In software terms, they are used to update "object data" when it is modified in "main mode".
	/// </summary>
	public interface IFogDatasetRowsUpdater : IDisposable
	{
		/// <summary>
		/// Hooks called on create, change and delete of features and rows, so that dependent
		/// datasets are kept in step.
		/// </summary>
		void OnCreatingFeature(IFeatureBuffer featureBuffer, IFeatureClass featureClass);
		void OnChangingFeature(IFeature feature);
		void OnDeletingFeature(IFeature feature);

		void OnCreatingRow(IRowBuffer rowBuffer, ITable table);
		void OnChangingRow(IRow row);
		void OnDeletingRow(IRow row);

		/// <summary>
		/// Starts a session that groups row changes until it is disposed.
		/// </summary>
		IFogDatasetRowUpdateSession CreateRowUpdateSession();

		/// <summary>
		/// Started and Finished mark a move of network elements, so that updates can be handled as
		/// one.
		/// </summary>
		void MovingNetworkElementsStarted();
		void MovingNetworkElementsFinished();
	}
}
