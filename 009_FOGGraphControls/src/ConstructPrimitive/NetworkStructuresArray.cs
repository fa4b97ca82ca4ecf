/*
 * A list of network path structures that reports one vertical extent for all its members. The
 * extent is the union of each member's extent. Members that are not structure objects, or that
 * return null, are skipped. An empty list, or one with only null extents, yields null.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class NetworkStructuresArray : List<IFogNetworkPathStructure>, IStructureArray
    {
        IEnumerable<IFogNetworkPathStructure> Structures => this;


        #region Implementation of IStructureObject

        public IDomain1D GetElementVerticalExtent()
        {
            IDomain1D unitedDomains = null;
            foreach (var structureArray in Structures)
            {

                if (structureArray is IStructureObject)
                {
                    IDomain1D domain = ((IStructureObject)structureArray).GetElementVerticalExtent();
                    if (domain != null)
                    {
                        // The first non-null domain seeds the union, so UnionWith is only ever
                        // called on a non-null value.
                        if (unitedDomains == null)
                            unitedDomains = domain;
                        else
                            unitedDomains = unitedDomains.UnionWith(domain);
                    }
                }
            }

            return unitedDomains;
        }
        #endregion
    }
}
