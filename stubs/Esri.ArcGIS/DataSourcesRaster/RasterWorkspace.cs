// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesRaster (RasterWorkspace).
using System;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    /// <summary>A folder of ASCII grid rasters.</summary>
    public class RasterWorkspace : IWorkspace, IRasterWorkspace2, IRasterWorkspaceEx
    {
        public RasterWorkspace(string path, IWorkspaceFactory factory)
        {
            PathName = path;
            WorkspaceFactory = factory;
        }

        public string PathName { get; }
        public esriWorkspaceType Type => esriWorkspaceType.esriFileSystemWorkspace;
        public IWorkspaceFactory WorkspaceFactory { get; }

        private string FileOf(string name)
        {
            string path = Path.Combine(PathName, name);
            if (File.Exists(path)) return path;
            if (File.Exists(path + ".asc")) return path + ".asc";
            return path;
        }

        public IRasterDataset OpenRasterDataset(string Name)
        {
            string path = FileOf(Name);
            if (!File.Exists(path)) throw new System.Runtime.InteropServices.COMException("The raster " + Name + " was not found.", unchecked((int)0x80040351));
            return MemoryRaster.ReadAsciiGrid(path, this);
        }

        public IRasterDataset CreateRasterDataset(string Name, string Format, IPoint Origin, int ColumnCount, int RowCount, double cellsizeX, double cellsizeY, int NumBands, rstPixelType PixelType, ISpatialReference SpatialReference, bool Permanent)
        {
            // Format, NumBands, cellsizeY and Permanent go unused, where ArcObjects writes a
            // raster of that format, band count and cell size.
            var raster = new MemoryRaster(Path.Combine(PathName, Name), this, ColumnCount, RowCount, Origin.X, Origin.Y, cellsizeX, PixelType, SpatialReference);
            raster.Refresh();
            return raster;
        }

        public IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            // Lists only .asc grids, where ArcObjects lists every raster format it supports in the
            // folder.
            var rasters = Directory.GetFiles(PathName, "*.asc").Select(f => (IDataset)MemoryRaster.ReadAsciiGrid(f, this)).ToList();
            return new EnumDatasetClass(DatasetType == esriDatasetType.esriDTAny || DatasetType == esriDatasetType.esriDTRasterDataset ? rasters : new System.Collections.Generic.List<IDataset>());
        }

        /// <summary>
        /// Always empty here, where ArcObjects names the folder's rasters.
        /// </summary>
        public IEnumDatasetName get_DatasetNames(esriDatasetType DatasetType) => new EnumDatasetNameClass(new System.Collections.Generic.List<IDatasetName>());
        public IndexedProperty<esriDatasetType, IEnumDataset> Datasets => new IndexedProperty<esriDatasetType, IEnumDataset>(get_Datasets);
        public IndexedProperty<esriDatasetType, IEnumDatasetName> DatasetNames => new IndexedProperty<esriDatasetType, IEnumDatasetName>(get_DatasetNames);
        public bool Exists() => Directory.Exists(PathName);
        public bool IsDirectory() => true;
        public void ExecuteSQL(string sqlStmt) => throw new NotSupportedException("A raster folder takes no SQL.");
    }
}
