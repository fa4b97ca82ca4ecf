// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryPixelBlock).
using System;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A block of pixel values, indexed [column, row].</summary>
    public class MemoryPixelBlock : IPixelBlock3
    {
        internal Array Data;

        public MemoryPixelBlock(Array data)
        {
            Data = data;
        }

        public int Width => Data.GetLength(0);
        public int Height => Data.GetLength(1);

        public object get_PixelData(int plane) => Data;

        public void set_PixelData(int plane, object data)
        {
            Data = (Array)data;
        }

        public object get_NoDataMask(int plane) => null;
    }
}
