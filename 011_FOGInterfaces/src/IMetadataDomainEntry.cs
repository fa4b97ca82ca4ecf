/*
 * Pairs a domain value with its alias, as enumerated by IMetadataDomainDescription.
 */
namespace FOG.Interfaces
{
    public interface IMetadataDomainEntry
    {
        string Value { get; }
        string Alias { get; }
    }
}
