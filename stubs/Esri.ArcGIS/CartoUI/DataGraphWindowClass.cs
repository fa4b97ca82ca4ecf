// Stands in for the ArcObjects library ESRI.ArcGIS.CartoUI (DataGraphWindowClass).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.CartoUI
{
    /// <summary>The window a graph is shown in.</summary>
    public class DataGraphWindowClass : IDataGraphWindow2
    {
        public IDataGraphBase DataGraphBase { get; set; }
        public IApplication Application { get; set; }
        public bool IsVisible { get; private set; }

        public void Show(bool Show)
        {
            DataGraphBase?.Update(null);
            IsVisible = Show;
        }
    }
}
