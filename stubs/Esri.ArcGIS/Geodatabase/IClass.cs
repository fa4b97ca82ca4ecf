// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IClass).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Unlike the ArcObjects IClass, this declares no Extension or ExtensionProperties.
    /// </summary>
    public interface IClass
    {
        IFields Fields { get; }
        IIndexes Indexes { get; }
        bool HasOID { get; }
        string OIDFieldName { get; }
        UID CLSID { get; }
        UID EXTCLSID { get; }
        int FindField(string Name);
        void AddField(IField Field);
        void DeleteField(IField Field);
        void AddIndex(IIndex Index);
        void DeleteIndex(IIndex Index);
    }
}
