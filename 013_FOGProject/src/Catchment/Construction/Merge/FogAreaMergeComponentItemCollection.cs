/*
 * Holds merge component items grouped first by runoff source area type and then by OID, so callers
 * can walk one area type at a time or look up one item by type and OID. Adding to the outer
 * collection creates the group for a new area type on first use and passes the item to it. The
 * group rejects items of another type and duplicate OIDs. Enumerating the outer collection
 * flattens all groups into one sequence, and AreaTypes exposes the type keys for per-type
 * processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Catchment.Construction.Merge
{
    public class FogAreaMergeComponentItemCollection : IEnumerable<FogAreaMergeComponentItem>
    {
        public FogAreaMergeComponentItemCollection()
        {
            this.ComponentsByAreaType = new Dictionary<IFogRunoffSourceAreaType, FogAreaMergeComponentItemGroup>();
        }

        #region properties

        private IDictionary<IFogRunoffSourceAreaType, FogAreaMergeComponentItemGroup> ComponentsByAreaType { get; set; }

        #endregion //properties

        #region public methods

        public void Add(FogAreaMergeComponentItem component)
        {
            if (component is null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            FogAreaMergeComponentItemGroup groupToAddComponentTo;
            // The group is built from the component's own area type, so the type check in the
            // group's Add always passes for this component; only a duplicate OID can make that Add
            // throw.
            if (!this.ComponentsByAreaType.TryGetValue(component.AreaType, out groupToAddComponentTo))
            {
                groupToAddComponentTo = new FogAreaMergeComponentItemGroup(component.AreaType);
                this.ComponentsByAreaType.Add(component.AreaType, groupToAddComponentTo);
            }
            groupToAddComponentTo.Add(component);
        }

        public FogAreaMergeComponentItem GetItemByOid(IFogRunoffSourceAreaType areaType, int oid)
        {
            // Returns null in two cases: no group exists for the area type, or the group has no
            // item with that OID.
            return GetComponentGroupForAreaType(areaType)
                ?.GetByOid(oid);
        }

        public IEnumerable<FogAreaMergeComponentItem> GetEnumeratorForAreaType(IFogRunoffSourceAreaType areaType)
        {
            // Returns null, not an empty sequence, for an unknown area type, so a foreach over it
            // would throw; DeleteAreasToMerge passes only types taken from AreaTypes.
            return GetComponentGroupForAreaType(areaType);
        }

        private FogAreaMergeComponentItemGroup GetComponentGroupForAreaType(IFogRunoffSourceAreaType areaType)
        {
            FogAreaMergeComponentItemGroup group;
            if (!this.ComponentsByAreaType.TryGetValue(areaType, out group))
            {
                return null;
            }
            return group;
        }

        #endregion //public methods

        #region IEnumerable

        public IEnumerator<FogAreaMergeComponentItem> GetEnumerator()
        {
            // Flattens every group's items into one sequence, for example two items of one type
            // and one of another yield three items.
            return ComponentsByAreaType.Values.SelectMany<FogAreaMergeComponentItemGroup, FogAreaMergeComponentItem>(componentGroup => componentGroup)
                .GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerable<IFogRunoffSourceAreaType> AreaTypes
        {
            // This is a live view of the dictionary keys, so it reflects later Add calls.
            get { return ComponentsByAreaType.Keys; }
        }

        #endregion //IEnumerable;
    }

    public class FogAreaMergeComponentItemGroup : IEnumerable<FogAreaMergeComponentItem>
    {
        public FogAreaMergeComponentItemGroup(IFogRunoffSourceAreaType areaType)
        {
            this.AreaType = areaType;
            this.ComponentsByOid = new Dictionary<int, FogAreaMergeComponentItem>();
        }

        #region properties

        public IFogRunoffSourceAreaType AreaType { get; private set; }

        private IDictionary<int, FogAreaMergeComponentItem> ComponentsByOid { get; set; }

        #endregion //properties

        #region public methods

        public void Add(FogAreaMergeComponentItem component)
        {
            if (component is null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            // The != operator on an interface type compares references, so an equal but distinct
            // area type object is rejected.
            if (component.AreaType != this.AreaType)
            {
                throw new ArgumentOutOfRangeException(nameof(component), Resources.AREA_MERGE_ITEM_IS_INCOMPATIBLE_WITH_COLLECTION);
            }
            
            // Dictionary.Add throws ArgumentException on an OID already present, so a feature can
            // appear only once per area type.
            this.ComponentsByOid.Add(component.Name.OID, component);
        }

        public FogAreaMergeComponentItem GetByOid(int oid)
        {
            FogAreaMergeComponentItem itemForOid;
            // On a miss, TryGetValue leaves the out value at null, which is returned.
            this.ComponentsByOid.TryGetValue(oid, out itemForOid);
            return itemForOid;
        }

        #endregion //public methods

        #region IEnumerable

        public IEnumerator<FogAreaMergeComponentItem> GetEnumerator()
        {
            return this.ComponentsByOid.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion //IEnumerable
    }
}
