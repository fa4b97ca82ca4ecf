using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Index over connection table rows by connection point ID, built for many lookups in a row;
    /// dispose it when done.
    /// </summary>
    public interface IConnectionTableIndexForConnectionPoint : IDisposable
    {
        IFogConnectionTableRowCollection FindItemsByConnectionPointID(string connectionPointID);
    }
}
