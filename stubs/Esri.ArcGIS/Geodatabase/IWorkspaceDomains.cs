// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceDomains).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDomains
    {
        IEnumDomain Domains { get; }
        IDomain get_DomainByName(string domainName);
        ESRI.ArcGIS.esriSystem.IndexedProperty<string, IDomain> DomainByName { get; }
        int AddDomain(IDomain Domain);
        void DeleteDomain(string domainName);
    }
}
