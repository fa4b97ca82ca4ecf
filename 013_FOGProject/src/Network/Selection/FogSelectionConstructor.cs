/*
 * Collects the face-ID values of features in the named elements, taking either all features or
 * only the current selection, and groups them by element name. A first pass adds up feature counts
 * to set the progress bar's range. A second pass reads each element's rows, drops rows without an
 * ID and IDs the element filter rejects, and stores one SelectionItem per kept row. Subclasses
 * change which IDs are accepted by overriding InstantiateElementFilter.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Network.Selection
{
    public class FogSelectionConstructor
    {
        public IFogStructure Structure { get; set; }

        public IList<String> ElementNames { get; set; }

        public Boolean UseSelection { get; set; }

        public ApplicationContext AppContext { get; set; }

        public IEnumerable<System.Linq.IGrouping<String, SelectionItem>> CollectSelectedItems()
        {
            FOGNamedGroupsContainer<SelectionItem> resultIds = new FOGNamedGroupsContainer<SelectionItem>();

            int sum = 0;

            foreach (String elementName in ElementNames)
            {
                var element = Structure[elementName];
                // With UseSelection, an element without a selection adds nothing; for example,
                // selected counts of 3 and 0 plus an element with no selection give a range of 0
                // to 3.
                if (UseSelection)
                {
                    if (element.IsExistSelection)
                    {
                        sum += element.SelectedFeatureCount;
                    }
                }
                else
                {
                    sum += element.FeatureCount;
                }
            }

            ESRI.ArcGIS.esriSystem.IStepProgressor progressBar = AppContext.ShowProgressBar(Resources.SELECTION_ADDING + "...", 0, sum);

            IFogElementSelectionFilter filter = InstantiateElementFilter();

            foreach (String elementName in ElementNames)
            {
                IFogElement element = Structure[elementName];

                // Same rule as the counting pass: with UseSelection, an element without a
                // selection gets no group at all, not an empty one.
                if (!UseSelection || element.IsExistSelection)
                {
                    // The filter is initialized again for each element before that element's IDs
                    // are tested.
                    filter.InitializeForElement(element);

                    List<SelectionItem> resultLst = new List<SelectionItem>();

                    IQueryFilter queryFilter = CreateIdQueryFilter(element);
                    using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, queryFilter, true,
                        UseSelection ? CursorOptions.Selected : CursorOptions.All))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            String id = element.GetRowValue<String>(row, element.Fields.FaceIDFieldName);
                            
                            if (!filter.IsInvalidId(id))
                            {
                                resultLst.Add(new SelectionItem(id, row.OID, element));
                            }
                        }
                    }

                    resultIds.Add(elementName, resultLst);
                }
            }

            progressBar.Hide();
            
            return resultIds;
        }
        
        /// <summary>
        /// Requests the face-ID field and adds a not-null condition on it, so rows without an ID
        /// never reach the reading loop.
        /// </summary>
        protected IQueryFilter CreateIdQueryFilter(IFogElement fogElement)
        {
            return GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(fogElement, true, false, fogElement.Fields.FaceIDFieldName),
                FogQueryConstructor.FieldIsNotNull(fogElement.Fields.FaceIDField.ESRIName));
        }

        /// <summary>
        /// The default filter accepts every ID.
        /// </summary>
        protected virtual IFogElementSelectionFilter InstantiateElementFilter()
        {
            return new AllowAllElementSelectionFilter();
        }

        /// <summary>
        /// Ties a face ID to the object ID of its row and to the element it was read from.
        /// </summary>
        public class SelectionItem
        {
            public SelectionItem(String id, Int32 oid, IFogElement element)
            {
                ID = id;
                Oid = oid;
                Element = element;
            }

            public String ID { get; private set; }

            public Int32 Oid { get; private set; }

            public IFogElement Element { get; private set; }
        }
    }
}
