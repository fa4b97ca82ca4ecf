using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Index over connection table rows by runoff source ID, built for many lookups in a row;
    /// dispose it when done.
    /// </summary>
    public interface IConnectionTableIndexForRunoffSource : IDisposable
    {
        IFogConnectionTableRowCollection FindItemsByRunoffSourceID(string runoffSourceID);
    }
}
