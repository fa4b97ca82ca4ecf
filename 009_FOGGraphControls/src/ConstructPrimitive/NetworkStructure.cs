/*
 * A structure record made of a type text, an ID string and a numeric OID. It is built either by
 * copying those three values from another structure object or from an element whose internal name
 * becomes Type. Its vertical extent is null here. A subclass can override that, and
 * NetworkStructuresArray skips null extents.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    public class NetworkStructure : IStructureObject
    {
        #region Constructors

        public NetworkStructure(IStructureObject networkStructure)
        {
            Type = networkStructure.Type;
            ID = networkStructure.ID;
            OID = networkStructure.OID;
        }

        public NetworkStructure(int oid, string id, IFogElement structureElement)
        {
            Type = structureElement.InternalName;
            ID = id;
            OID = oid;
        }

        #endregion

        #region Properties

        public string Type { get; set; }
        public string ID { get; set; }
        public int OID { get; set; }
        #endregion

        #region Implementation of IStructureObject

        /// <summary>
        /// The vertical extents of the element is the elevation extent
        /// </summary>
        /// <returns></returns>
        public virtual IDomain1D GetElementVerticalExtent()
        {
            return null;
        }
        #endregion
    }
}
