// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (the raster datasets of a file geodatabase
// workspace: IRasterWorkspaceEx, IRasterWorkspace2).
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// The raster datasets of an in-memory geodatabase, by name; each is also written as an ASCII grid
    /// into the geodatabase's folder.
    /// </summary>
    public partial class MemoryWorkspace : IRasterWorkspaceEx, IRasterWorkspace2
    {
        private readonly Dictionary<string, MemoryRaster> m_rasters = new Dictionary<string, MemoryRaster>(StringComparer.OrdinalIgnoreCase);

        public IRasterDataset OpenRasterDataset(string Name)
        {
            if (m_rasters.TryGetValue(Name, out MemoryRaster raster)) return raster;
            // A raster written into the geodatabase's folder before (this process or an earlier one).
            string file = Path.Combine(DiskPath, Name);
            if (m_storage != Storage.Memory && File.Exists(file))
            {
                raster = MemoryRaster.ReadAsciiGrid(file, this);
                m_rasters.Add(Name, raster);
                return raster;
            }
            throw new System.Runtime.InteropServices.COMException("The raster " + Name + " was not found.", unchecked((int)0x80040351));
        }

        /// <summary>A raster held, or written into the geodatabase's folder before.</summary>
        private bool RasterExists(string name)
        {
            return m_rasters.ContainsKey(name) || m_storage != Storage.Memory && File.Exists(Path.Combine(DiskPath, name));
        }

        public IRasterDataset CreateRasterDataset(string Name, string Format, IPoint Origin, int ColumnCount, int RowCount, double cellsizeX, double cellsizeY, int NumBands, rstPixelType PixelType, ISpatialReference SpatialReference, bool Permanent)
        {
            if (m_rasters.ContainsKey(Name)) throw new System.Runtime.InteropServices.COMException("A raster named " + Name + " exists already.", unchecked((int)0x80040352));
            Directory.CreateDirectory(PathName);
            var raster = new MemoryRaster(Path.Combine(PathName, Name), this, ColumnCount, RowCount, Origin.X, Origin.Y, cellsizeX, PixelType, SpatialReference);
            raster.Refresh();
            m_rasters.Add(Name, raster);
            return raster;
        }
    }
}
