// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (ICompletionNotify).
namespace ESRI.ArcGIS.SystemUI
{
    public interface ICompletionNotify
    {
        void SetComplete();
    }
}
