/*
 * Converts a raster dataset into a polygon feature class in a scratch workspace through the
 * geoprocessor. One scratch workspace is obtained per provider instance and reused for every
 * conversion that instance makes.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	internal class RasterFeatureClassProvider
	{
		private readonly IWorkspace m_scratchWorkspace;

		public RasterFeatureClassProvider()
		{
			m_scratchWorkspace = GdbUtils.GetNewScratchWorkspace;
		}

		public IFeatureClass CreateRasterFeatureClass(IRasterDataset rasterDataset,
			string name, IFogProgressBar progressBar)
		{
			var fogGeoprocessor = new FogGeoprocessor();
			return fogGeoprocessor.RasterToPolygonFeatureClass(rasterDataset, m_scratchWorkspace, name, false, progressBar);
		}
	}
}
