/*
 * Maintains a cross-section list whose ID is the row's "CSListID" value and whose entries are
 * stored as three integer blobs, one each for the circular, egg and horseshoe shapes. The Items
 * getter decodes those blobs into a cached list once. The add, insert, remove and move methods
 * edit that cache and mark the row modified. In this class the blobs are rewritten only by
 * UpdateListChanges, which the Items setter also calls. Writing groups heights by shape and drops
 * repeated heights within a shape, so mixed ordering and duplicates do not survive a save and
 * reload.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class He7CrossSectionList : He7Parameter, IHe7CrossSectionList
    {
        public He7CrossSectionList(IFogRow row) : base(row)
        {}
        public He7CrossSectionList(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {}


        /// <summary>
        /// The list's identity is its name, so reading the ID or assigning a new one goes through
        /// the "CSListID" row value.
        /// </summary>
        public override string ID
        {
            get { return Name; }
        }

        public override void AssignId(string newId)
        {
            Name = newId;
        }




        public string Name
        {
            get { return Row.GetRowValue<string>("CSListID"); }
            set
            {
                SetRowValue("CSListID", value, () => Name);
            }
        }

        public string Comment { get; set; }

        /// <summary>
        /// A null sequence is ignored. Each diameter becomes its own item of the given shape, and
        /// each AddItem call marks the row modified again.
        /// </summary>
        public void AddDiameters(IEnumerable<int> diameters, He7NativeCrossSectionType type)
        {
            if (diameters == null) { return; }
            foreach (int diameter in diameters)
            {
                AddItem(new He7CrossSectionListItem
                {
                    Type = type,
                    Height = diameter,
                });
            }
        }

        /// <summary>
        /// Null means the blobs have not been decoded yet. The first read of Items fills this
        /// cache, and later reads return the same list.
        /// </summary>
        private IList<He7CrossSectionListItem> m_items;
        public IList<He7CrossSectionListItem> Items
        {
            get
            {
                if (m_items != null) { return m_items; }
                m_items = new List<He7CrossSectionListItem>();
                ((List<He7CrossSectionListItem>)m_items).AddRange(ReadItemsFromRow());
                return m_items;
            }
            // Replacing the list writes all three blobs at once but does not change the row
            // status.
            set
            {
                m_items = value;
                UpdateListChanges();
            }
        }

        public void AddItem(He7CrossSectionListItem item)
        {
            Items.Add(item);
            SetItemsModified();
        }

        public void InsertItem(int position, He7CrossSectionListItem item)
        {
            // A position at or past the end appends instead of throwing. A negative position still
            // throws from Insert.
            if (position >= Items.Count) { Items.Add(item); }
            else { Items.Insert(position, item); }
            SetItemsModified();
        }

        public void RemoveItemAt(int index)
        {
            Items.RemoveAt(index);
            SetItemsModified();
        }

        /// <summary>
        /// newIndex counts positions before the removal. For [A,B,C,D], moving 1 to 3 removes B and
        /// inserts at 2, giving [A,C,B,D]. InsertItem marks the row modified.
        /// </summary>
        public void MoveItem(int oldIndex, int newIndex)
        {
            var element = Items[oldIndex];
            Items.RemoveAt(oldIndex);
            InsertItem(newIndex > oldIndex ? newIndex - 1 : newIndex, element);
        }

        public void UpdateListChanges()
        {
            WriteItemsToRow(Items);
        }

        /// <summary>
        /// Items come back grouped in a fixed order: all circles, then all eggs, then all
        /// horseshoes, whatever order they were written in.
        /// </summary>
        private IEnumerable<He7CrossSectionListItem> ReadItemsFromRow()
        {
            var circularHeights = BlobConverter.ByteArrayToIntArray(Row.GetRowValue<byte[]>("DiameterCircular"));
            foreach (var height in circularHeights)
            {
                yield return new He7CrossSectionListItem
                {
                    Type = He7NativeCrossSectionType.Circle,
                    Height = height,
                };
            }

            var eggHeights = BlobConverter.ByteArrayToIntArray(Row.GetRowValue<byte[]>("DiameterEgg"));
            foreach (var height in eggHeights)
            {
                yield return new He7CrossSectionListItem
                {
                    Type = He7NativeCrossSectionType.Egg,
                    Height = height,
                };
            }

            var horseShoeHeights = BlobConverter.ByteArrayToIntArray(Row.GetRowValue<byte[]>("DiameterHorseshoe"));
            foreach (var height in horseShoeHeights)
            {
                yield return new He7CrossSectionListItem
                {
                    Type = He7NativeCrossSectionType.Horseshoe,
                    Height = height,
                };
            }
        }

        private void WriteItemsToRow(IEnumerable<He7CrossSectionListItem> items)
        {
            var circularHeights = SelectHeights(items, He7NativeCrossSectionType.Circle);
            WriteToRow("DiameterCircular", circularHeights);

            var eggHeights = SelectHeights(items, He7NativeCrossSectionType.Egg);
            WriteToRow("DiameterEgg", eggHeights);

            var horseShoeHeights = SelectHeights(items, He7NativeCrossSectionType.Horseshoe);
            WriteToRow("DiameterHorseshoe", horseShoeHeights);
        }

        public IEnumerable<int> SelectHeights(He7NativeCrossSectionType crossSectionType)
        {
            return SelectHeights(Items, crossSectionType);
        }

        /// <summary>
        /// Heights of one shape in list order with repeats removed, e.g. circles 300, 400, 300
        /// yield 300, 400.
        /// </summary>
        private IEnumerable<int> SelectHeights(IEnumerable<He7CrossSectionListItem> items, He7NativeCrossSectionType crossSectionType)
        {
            return items
                .Cast<He7CrossSectionListItem>()
                .Where(item => item.Type == crossSectionType)
                .Select(item => item.Height)
                .Distinct();
        }

        private void WriteToRow(string internalFieldName, IEnumerable<int> heights)
        {
            var byteHeights = BlobConverter.ToByteArray(heights);
            Row[internalFieldName] = byteHeights;
        }

        /// <summary>
        /// Only an unchanged row is promoted to modified; any other status is left as it is.
        /// </summary>
        public void SetItemsModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
            {
                Row.RowStatus = FogRowStatuses.Modified;
            }
        }
    }
}
