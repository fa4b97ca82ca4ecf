// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IFileNames).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IFileNames
    {
        string Next();
        void Reset();
        void Remove();
        void Add(string fileName);
        bool IsDirectory();
    }
}
