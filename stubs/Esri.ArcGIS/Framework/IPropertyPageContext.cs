// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IPropertyPageContext).
namespace ESRI.ArcGIS.Framework
{
    public interface IPropertyPageContext
    {
        int Priority { get; }
        bool Applies(object unkArray);
        void Cancel();
        object CreateCompatibleObject(object kind);
        void GetHelpFile(int controlID, out string helpFile, out int contextID);
        void QueryObject(object theObject);
    }
}
