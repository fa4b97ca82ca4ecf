// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IExtensionManager).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IExtensionManager
    {
        int ExtensionCount { get; }
        IExtension get_Extension(int Index);
        UID get_ExtensionCLSID(int Index);
        IExtension FindExtension(object nameOrID);
    }
}
