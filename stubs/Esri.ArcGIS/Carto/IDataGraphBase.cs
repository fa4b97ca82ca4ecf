// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataGraphBase).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataGraphBase
    {
        string Name { get; set; }
        string Title { get; set; }
        void Update(ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel);
    }
}
