using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Structure on a network path, known both by database OID and by a type string.
    /// </summary>
    public interface IFogNetworkPathStructure : INetworkIdentifiable
    {
        /// <summary>
        /// Id in database
        /// </summary>
        int OID { get; set;}

        string Type { get; set;}
    }
}
