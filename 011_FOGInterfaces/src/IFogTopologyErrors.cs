/*
 * An enumerable collection of topology errors. It supports adding errors one at a time or as a
 * sequence, removing one error and clearing them all, and it has a HasErrors flag.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogTopologyErrors : IEnumerable<IFogTopologyError>
    {
       #region Add & Remove Methods

        void Add(IFogTopologyError topologyError);
        void Add(IEnumerable<IFogTopologyError> topologyErrors);
        void Remove(IFogTopologyError topologyError);
        void Clear();
       
        #endregion

        #region Properties

        bool HasErrors { get; }    
        #endregion
    }
}
