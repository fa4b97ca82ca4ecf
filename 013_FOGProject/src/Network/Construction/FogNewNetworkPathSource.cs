/*
 * Holds a network path's input: its manholes, pipe polylines and an optional existing manhole
 * serving as prototype.
 */
namespace FOG.Project.Network.Construction {
	using System.Collections.Generic;

	using ESRI.ArcGIS.Geometry;
	using FOG.Interfaces;

	public class FogNewNetworkPathSource : INewNetworkPathSource {
		public IList<IManholeToCreate> Manholes { get; set; }

		public IList<IPolyline> PipeGeometries { get; set; }

		public IExistingManholeReference ManholePrototype { get; set; }
	}
}
