// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRecordSet).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRecordSet
    {
        IFields Fields { get; }
        ICursor get_Cursor(bool Recycling);
    }
}
