// Stands in for the ArcObjects library ESRI.ArcGIS.CartoUI (IDataGraphWindow2).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.CartoUI
{
    public interface IDataGraphWindow2
    {
        IDataGraphBase DataGraphBase { get; set; }
        IApplication Application { get; set; }
        void Show(bool Show);
    }
}
