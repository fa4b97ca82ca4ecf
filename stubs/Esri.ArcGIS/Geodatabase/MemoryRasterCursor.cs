// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryRasterCursor).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Hands out a raster as one pixel block.</summary>
    public class MemoryRasterCursor : IRasterCursor
    {
        private readonly MemoryRaster m_raster;
        private bool m_done;

        public MemoryRasterCursor(MemoryRaster raster)
        {
            m_raster = raster;
        }

        public IPixelBlock PixelBlock
        {
            get
            {
                var data = new float[m_raster.Width, m_raster.Height];
                for (int x = 0; x < m_raster.Width; x++)
                    for (int y = 0; y < m_raster.Height; y++)
                        data[x, y] = (float)m_raster.Values[x, y];
                return new MemoryPixelBlock(data);
            }
        }

        public IPnt TopLeft => new PntClass { X = 0, Y = 0 };

        /// <summary>True until the single block was handed out.</summary>
        public bool Next()
        {
            if (m_done) return false;
            m_done = true;
            return true;
        }

        public void Reset()
        {
            m_done = false;
        }
    }
}
