using System;
using System.Collections.Generic;
using System.Linq;

using FOG.Common;
using FOG.Interfaces;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Network
{
    /// <summary>
    /// Creates list of selected objects.
    /// If some objects have the same face coordinates, it takes an only one.
    /// <para>Description:
    /// FOG may contain object that have no <see cref="IFogFaceProvider.Face"/> but they are selectable. One object may have more than one references to the same <see cref="IFogFaceProvider.Face"/>
    /// (for example, 'joint' may have more than one branch and each of them have the same <see cref="IFogFaceProvider.Face"/>.
    /// Face is not unique identifier, but kind of. For example, let's 'joint' has 3 branches. All of them have the same <see cref="IFogFaceProvider.Face"/>. Now let's we select objects in ArcMap in such way that 
    /// two of three objects 'joint' are selected, but one - is not. In process of conversion of ESRI selection into FOG selection, we must take into consideration such situation.</para>
    /// <para>Why not to use FaceID to distinct the uniqueness ? Because FaceID may be Nil and algorithm will fail.</para>
    /// </summary>
    public class FogSelectionConstructor
    {
        /// <summary>
        /// Element names are looked up in this structure; every name in ElementNames must resolve
        /// here or the lookup fails before any row is read.
        /// </summary>
        public IFogStructure Structure { get; set; }
        public IList<string> ElementNames { get; set; }
        public bool UseSelection { get; set; }
        public ApplicationContext AppContext { get; set; }

        /// <summary>
        /// Returns one group per element name, holding the rows whose face id is not null and not
        /// reported invalid. The first pass only sums feature counts to size the progress bar.
        /// </summary>
        public IEnumerable<IGrouping<string, SelectionItem>> CollectSelectedItems()
        {
            var ret = new FOGNamedGroupsContainer<SelectionItem>();

            var totalCount = 0;
            foreach (var name in ElementNames)
            {
                var fogElement = Structure[name];
                // With UseSelection set, elements without a selection add nothing to the total and
                // are skipped again in the second pass, so both passes count the same elements.
                if (UseSelection && fogElement.IsExistSelection)
                    totalCount += fogElement.SelectedFeatureCount;
                else if (!UseSelection)
                    totalCount += fogElement.FeatureCount;
            }

            // The maximum is the sum of selected or total feature counts, e.g. 3 selected joints
            // plus 5 selected pipes gives 8.
            var progressBar = AppContext.ShowProgressBar(Resources.SELECTION_ADDING + "...", minValue: 0, maxValue: totalCount);
            {
                foreach (var name in ElementNames)
                {
                    var fogElement = Structure[name];

                    // Elements with no selection are left out entirely, so they get no empty group
                    // in the result.
                    if (UseSelection)
                        if (!fogElement.IsExistSelection)
                            continue;

                    // Subclasses can exclude face ids here; the base version excludes nothing.
                    var invalidIds = GetInvalidIds(fogElement);
                    var selectedItems = new List<SelectionItem>();

                    // Only rows whose face id is not null are read, because a null face id cannot
                    // be used to group selected items.
                    var queryFilter = CreateIdQueryFilter(fogElement);
                    using (var cursor = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureLayer, queryFilter,
                        recycling: true,
                        options: UseSelection ? CursorOptions.Selected : CursorOptions.All))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            // Several rows can share one face id, for example the branches of a
                            // joint; each is kept with its own OID and grouped by name.
                            var id = fogElement.GetRowValue<string>(row, fogElement.Fields.FaceIDFieldName);
                            if (!invalidIds.Contains(id))
                                selectedItems.Add(new SelectionItem(id, row.OID, fogElement));
                        }
                    }

                    ret.Add(name, selectedItems);
                }

                // The bar is hidden only on normal completion; an exception from a cursor leaves
                // it shown.
                progressBar.Hide();
                return ret;
            }
        }

        protected IQueryFilter CreateIdQueryFilter(IFogElement fogElement)
        {
            // Asks for the face id field only, with a where clause that drops null face ids.
            return GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(fogElement, true, false, fogElement.Fields.FaceIDFieldName),
                $"{fogElement.Fields.FaceIDField.ESRIName} IS NOT NULL");
        }

        /// <summary>
        /// Override point for filtering ids; must not return null, because Contains is called on
        /// the result for every row.
        /// </summary>
        protected virtual HashSet<string> GetInvalidIds(IFogElement fogElement) {
            return new HashSet<string>();
        }

        public class SelectionItem
        {
            public SelectionItem(string id, int oid, IFogElement element)
            {
                ID = id;
                Oid = oid;
                Element = element;
            }

            public string ID { get; private set; }
            public int Oid { get; private set; }
            public IFogElement Element { get; private set; }
        }
    }
}
