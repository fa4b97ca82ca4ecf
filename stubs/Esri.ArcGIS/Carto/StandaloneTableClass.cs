// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (StandaloneTableClass).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public class StandaloneTableClass : IStandaloneTable
    {
        public string Name { get; set; }
        public ITable Table { get; set; }
        public bool Valid => Table != null;
    }
}
