// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapDocument).
namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks ArcObjects members such as IsReadOnly and SetActiveView.
    /// </summary>
    public interface IMapDocument
    {
        string DocumentFilename { get; }
        int MapCount { get; }
        IMap get_Map(int Index);
        IPageLayout PageLayout { get; }
        IActiveView ActiveView { get; }
        void Open(string sDocument, string bsPassword = "");
        void New(string sDocument);
        void Save(bool bUseRelativePaths = true, bool bCreateThumnbail = true);
        void SaveAs(string sDocument, bool bUseRelativePaths = true, bool bCreateThumnbail = true);
        void Close();
        void ReplaceContents(object pObject);
    }
}
