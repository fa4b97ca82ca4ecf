// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IStandaloneTable).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IStandaloneTable
    {
        string Name { get; set; }
        ITable Table { get; set; }
        bool Valid { get; }
    }
}
