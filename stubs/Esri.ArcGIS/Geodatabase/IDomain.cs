// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDomain).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDomain
    {
        string Name { get; set; }
        string Description { get; set; }
        esriFieldType FieldType { get; set; }
        esriMergePolicyType MergePolicy { get; set; }
        esriSplitPolicyType SplitPolicy { get; set; }
        esriDomainType Type { get; }
        string Owner { get; set; }
        int DomainID { get; }
        bool MemberOf(object Value);
    }
}
