// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (tagRECT).
namespace ESRI.ArcGIS.Carto
{
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
