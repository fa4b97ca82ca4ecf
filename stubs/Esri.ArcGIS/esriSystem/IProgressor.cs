// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IProgressor).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IProgressor
    {
        string Message { get; set; }
        void Show();
        void Step();
        void Hide();
    }
}
