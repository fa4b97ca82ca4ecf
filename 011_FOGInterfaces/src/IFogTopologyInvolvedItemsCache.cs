/*
 * Records object IDs per topology feature class, added one at a time or in batches. It returns the
 * IDs for a given class and lists the classes it has involved.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogTopologyInvolvedItemsCache
    {
        #region Methods
        void AddItems(IFogTopologyFeatureClass topologyClass, IEnumerable<int> oids);

        void AddItem(IFogTopologyFeatureClass topologyClass, int oid);

        IEnumerable<int> GetInvolvedOids(IFogTopologyFeatureClass topologyClass);

        #endregion

        #region Properties

        IEnumerable<IFogTopologyFeatureClass> InvolvedClasses { get; }

        #endregion
    }
}
