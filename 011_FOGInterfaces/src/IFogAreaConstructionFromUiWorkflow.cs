using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	// This workflow interface is implemented by catchment features. It can participate in manually
	// created features.
	public interface IFogAreaConstructionFromUiWorkflow
	{
		// Tells if the system (the implementing plugin) allows in user.
		bool CanCreateArea { get; }

		// Creates a new area with a given geometry and default parameters.
		void CreateNewAreaFromUi(IGeometry geometry);
	}
}
