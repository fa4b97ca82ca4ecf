/*
 * Moves the connection point of one parent feature at once, or hands out a batch object that
 * gathers features and applies them together.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces {
	public interface IConnectionPointGeometrySynchronizer {
		void MoveConnectionPoint(IFeature parentFeature);

		IBatchConnectionPointGeometrySynchronizer CreateBatchOperation();
	}
}
