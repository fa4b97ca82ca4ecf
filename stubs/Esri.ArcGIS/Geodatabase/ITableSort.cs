// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ITableSort).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITableSort
    {
        string Fields { get; set; }
        IQueryFilter QueryFilter { get; set; }
        ITable Table { get; set; }
        ICursor Rows { get; }
        bool get_Ascending(string Field);
        void set_Ascending(string Field, bool Value);
        bool get_CaseSensitive(string Field);
        void set_CaseSensitive(string Field, bool Value);
        void Sort(ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel);
    }
}
