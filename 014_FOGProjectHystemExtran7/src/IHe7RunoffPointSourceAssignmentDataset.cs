using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7
{
	/// <summary>
	/// Runoff point source assignment dataset custom interface.
	/// </summary>
	internal interface IHe7RunoffPointSourceAssignmentDataset : IHe7RunoffSourceAssignmentDataset
	{
		/// <summary>
		/// Gets a flag indicating whether source feature is compatible for assignment with specified catchment node type.
		/// </summary>
		/// <param name="sourceFeature">Source feature.</param>
		/// <param name="connectionPointType">Catchment node type.</param>
		bool IsCompatible( IFeature sourceFeature, HeSewerType connectionPointType );
	}
}
