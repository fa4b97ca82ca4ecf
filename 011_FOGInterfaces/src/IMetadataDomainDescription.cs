/*
 * Enumerates a domain's entries and looks one up by value, either whole or as its alias.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IMetadataDomainDescription : IEnumerable<IMetadataDomainEntry>
    {
        string GetAliasByValue(string value);
        IMetadataDomainEntry this[string domainValue] { get; }
    }
}
