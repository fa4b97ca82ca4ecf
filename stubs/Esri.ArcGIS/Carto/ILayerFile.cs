// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerFile).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerFile
    {
        ILayer Layer { get; }
        string Filename { get; }
        void Open(string Path);
        void New(string Path);
        void ReplaceContents(ILayer layer);
        void Save();
        void Close();
        bool get_IsLayerFile(string Path);
    }
}
