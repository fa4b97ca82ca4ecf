/*
 * Counts network elements (manholes, pipes, orifices, pumps, weirs, basins and outlets) for all
 * features or for the current selection. Pipe rows carry a structure type, and the pipe count
 * includes only rows whose type is null or Pipe. In selection mode, basins and outlets are counted
 * as the structures associated with the selected manholes plus any other selected features of that
 * element. Elements mapped to a non-Pipe structure type are counted as the distinct selected pipes
 * of that type plus the selected features of the element whose ids are not among them. All other
 * cases go to the base count.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Network.Statistics;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    internal class He7ElementNumberStatistics : ElementNumberStatistics
    {
        #region Public Constructors

        public He7ElementNumberStatistics()
        {
            // Keys are element names and values are the result labels.
            ElementsNumberGroupItemsMapping = new Dictionary<string, string>
                                                  {
                                                      { StructureConstants.Manholes.ELEMENT_NAME, Resources.STATISTICS_MANHOLES },
                                                      { StructureConstants.Pipes.ELEMENT_NAME, Resources.STATISTICS_PIPES },
                                                      { He7StructureConstants.Orifices.ELEMENT_NAME, Resources.STATISTICS_ORIFICES },
                                                      { StructureConstants.Pumps.ELEMENT_NAME, Resources.STATISTICS_PUMPS },
                                                      { He7StructureConstants.Weirs.ELEMENT_NAME, Resources.STATISTICS_WEIRS },
                                                      { He7StructureConstants.Basins.ELEMENT_NAME, Resources.STATISTICS_BASINS },
                                                      { He7StructureConstants.Outlets.ELEMENT_NAME, Resources.STATISTICS_OUTLETS }
                                                  };
        }

        #endregion

        #region Overridden Methods

        protected override int AddPipesCount(bool isSelectionStatistics)
        {
            int addItems = 0;

            var pipesElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            if (pipesElement != null && pipesElement.IsFeatureLayer) {
                // The structure type field separates plain pipes from other structures stored in
                // the pipe layer.
                IFogField structType = pipesElement.Fields[He7StructureConstants.Pipes.STRUCTURE_TYPE];

                var pipesQueryFilter = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(pipesElement.Fields.OIDFieldName, structType.ESRIName),
                    string.Format("({0} IS NULL) OR ({0}={1})", structType.ESRIName, (short)HePipeStructureType.Pipe));

                // The same query runs over the selection or over all rows, depending on the flag.
                using (var pipes = FOGCursor.MakeSearchCursor(pipesElement.ESRIFeatureLayer, pipesQueryFilter, true,
                                                              isSelectionStatistics
                                                                  ? CursorOptions.Selected
                                                                  : CursorOptions.All)) {
                    addItems += pipes.Rows.Count();
                }
                // Released after the cursor is disposed, since the filter is a COM object.
                CommonUtils.ReleaseComObject(pipesQueryFilter);
            }

            return addItems;
        }

        protected override int AddElementCount(IFogElement element, bool isSelectionStatistics)
        {
            if (isSelectionStatistics) {
                // Basins and outlets are reached through manhole associations, not through pipe
                // structure types.
                if (element.InternalName == He7StructureConstants.Basins.ELEMENT_NAME ||
                    element.InternalName == He7StructureConstants.Outlets.ELEMENT_NAME)
                {
                    return GetSelectedManholeStructureCount(element);
                }

                // The cast throws if the factory is not an He7ObjectGroupFactory; an element whose
                // type is Pipe falls through to the base count.
                var currentStructureType = ((He7ObjectGroupFactory)Structure.ObjectGroupFactory).GetStructureTypeForElement(element);
                if (currentStructureType != HePipeStructureType.Pipe) {
                    return GetSelectedPipeStructureCount(element, currentStructureType);
                }
            }

            // Reached in all-features mode, and for selected elements whose structure type is
            // Pipe.
            return base.AddElementCount(element, isSelectionStatistics);
        }

        private int GetSelectedPipeStructureCount(IFogElement element, HePipeStructureType structureType)
        {
            int addItems;
            // The set keeps selected pipes with the same id from being counted twice.
            var selectedIDs = new HashSet<string>();
            var pipes = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            var pipeIDField = pipes.Fields.IDField;
            var pipeStructureTypeField = pipes.Fields[He7StructureConstants.Pipes.STRUCTURE_TYPE];
            var selectedPipesFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(pipes, true, false, pipeIDField.InternalName),
                                                                 string.Format("({0} IS NOT NULL) AND ({1}={2:d})", pipeIDField.ESRIName, pipeStructureTypeField.ESRIName, structureType));
            using (var cursor = FOGCursor.MakeSearchCursor(pipes.ESRIFeatureLayer, selectedPipesFilter, true, CursorOptions.Selected)) {
                foreach (var selectedRow in cursor.Rows) {
                    var featureID = (string)GdbUtils.GetRowValue(selectedRow, pipeIDField.ESRIIndex);
                    selectedIDs.Add(featureID);
                }
            }
            CommonUtils.ReleaseComObject(selectedPipesFilter);

            // The count starts from the distinct ids of the selected pipes of this type.
            addItems = selectedIDs.Count;
            var featureQueryFilter = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(element, true, false, element.Fields.IDFieldName),
                    string.Format("{0} IS NOT NULL", element.Fields.IDField.ESRIName));

            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, featureQueryFilter, true, CursorOptions.Selected)) {
                foreach (IRow feature in cursor.Rows) {
                    var structureName = (string)GdbUtils.GetRowValue(feature, element.Fields.IDField.ESRIIndex);
                    // A selected feature whose id matches a counted pipe is not added again, e.g.
                    // pipes {"W1"} and selected W1 and W2 give 2.
                    if (!selectedIDs.Contains(structureName)) {
                        addItems++;
                    }
                }
            }
            CommonUtils.ReleaseComObject(featureQueryFilter);
            return addItems;
        }

        private int GetSelectedManholeStructureCount(IFogElement element)
        {
            int addItems;
            var manhole = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFogGroupObjectNamesList selectedNames = new FogGroupObjectNamesList();
            using (FOGCursor manholesRows = FOGCursor.MakeSearchCursor(manhole.ESRIFeatureLayer, null, true, CursorOptions.Selected)) {
                int idColumnIndex = manhole.Fields.IDField.ESRIIndex;
                foreach (var manholeRow in manholesRows.Rows) {
                    string manholeName = (string)GdbUtils.GetRowValue(manholeRow, idColumnIndex);
                    // Each name is built with the row's OID as well as its id, as the object group
                    // expects.
                    selectedNames.Add(manhole.FogObjectGroup.CreateObjectName(manholeName, manholeRow.OID));
                }
            }

            // Asks the manhole object group which structures of this element belong to the
            // selected manholes.
            IFogGroupObjectNamesList neededStructureNames = manhole.FogObjectGroup.GetAssociatedNames(selectedNames, element.InternalName);
            // The count starts from those associated structures.
            addItems = neededStructureNames.Count;
            using (FOGCursor structRows = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, null, true, CursorOptions.Selected)) {
                int idColumnIndex = element.Fields.IDField.ESRIIndex;
                foreach (var structRow in structRows.Rows) {
                    string structName = GdbUtils.GetRowValue(structRow, idColumnIndex) as string;

                    // Selected structures outside the associated set are added, e.g. associated
                    // {B1, B2} and selected B1 and B3 give 3.
                    if (neededStructureNames.Get(structName) == null) {
                        addItems++;
                    }
                }
            }

            return addItems;
        }

        #endregion
    }
}
