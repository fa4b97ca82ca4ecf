// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PntClass).
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A raster cell position or size.</summary>
    public class PntClass : IPnt
    {
        public double X { get; set; }
        public double Y { get; set; }

        public void SetCoords(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }
}
