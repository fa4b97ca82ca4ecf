/*
 * Describes a field by internal and alias name, with an IsDomain flag beside its domain
 * description.
 */
namespace FOG.Interfaces
{
    public interface IMetadataFieldDescription
    {
        string InternalName { get; }
        string AliasName { get; }
        bool IsDomain { get; }
        IMetadataDomainDescription Domain { get; }

        string ToString();
    }
}
