// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IMxApplication).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
        IAppDisplay Display { get; }
        ISelectionEnvironment SelectionEnvironment { get; }
        ESRI.ArcGIS.Geometry.ISpatialReference ActiveSpatialReference { get; }
        /// <summary>
        /// Paper is a bool in this stub; in ArcObjects it returns the printer's paper object,
        /// IPaper.
        /// </summary>
        bool Paper { get; }
        void CopyToClipboard();
    }
}
