// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IMemoryBlobStream).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IMemoryBlobStream
    {
        uint Size { get; set; }
        void SaveToFile(string fileName);
        void LoadFromFile(string fileName);
        void RemoteWrite(ref byte pv, uint cb, out uint pcbWritten);
        void RemoteRead(out byte pv, uint cb, out uint pcbRead);
        void Commit(uint grfCommitFlags);
    }
}
