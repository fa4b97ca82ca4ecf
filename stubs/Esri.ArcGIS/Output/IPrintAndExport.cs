// Stands in for the ArcObjects library ESRI.ArcGIS.Output (IPrintAndExport).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Output
{
    public interface IPrintAndExport
    {
        void Export(IActiveView pActiveView, IExport pExport, double outputResolution, bool clipToGraphicsExtent, ITrackCancel pTrackCancel);
    }
}
