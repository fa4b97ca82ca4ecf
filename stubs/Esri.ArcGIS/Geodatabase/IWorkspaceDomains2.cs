// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceDomains2).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDomains2 : IWorkspaceDomains
    {
            void AlterDomain(IDomain Domain);
    }
}
