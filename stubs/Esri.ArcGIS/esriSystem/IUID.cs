// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IUID).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IUID
    {
        object Value { get; set; }
        int SubType { get; set; }
        void Generate();
        bool Compare(IUID otherID);
    }
}
