// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterLayerClass).
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A layer showing a raster dataset.</summary>
    public class RasterLayerClass : LayerBase, IRasterLayer
    {
        public string FilePath { get; private set; }
        public IRaster Raster { get; private set; }
        public IRasterRenderer Renderer { get; set; }
        public int ColumnCount => Raster is IRasterProps props ? props.Width : 0;
        public int RowCount => Raster is IRasterProps props ? props.Height : 0;
        public override bool Valid => Raster != null;

        public void CreateFromDataset(IRasterDataset rasterDataset)
        {
            Raster = rasterDataset.CreateDefaultRaster();
            FilePath = (rasterDataset as IDataset)?.Name;
            if (string.IsNullOrEmpty(Name)) Name = FilePath;
            if (Renderer != null) Renderer.Raster = Raster;
        }

        public void CreateFromFilePath(string FilePath)
        {
            var workspace = (IRasterWorkspace)new ESRI.ArcGIS.DataSourcesRaster.RasterWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(FilePath), 0);
            CreateFromDataset(workspace.OpenRasterDataset(Path.GetFileName(FilePath)));
            this.FilePath = FilePath;
        }

        public void CreateFromRaster(IRaster Raster)
        {
            this.Raster = Raster;
            if (Renderer != null) Renderer.Raster = Raster;
        }
    }
}
