// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IContentsView).
namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IContentsView
    {
        string Name { get; }
        object SelectedItem { get; set; }
        void Refresh(object Item);
    }
}
