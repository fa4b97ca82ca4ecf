/*
 * Filters the grouped network feature layers in ArcMap by a group filter chosen in a dialog. For a
 * normal filter it joins the "GroupFeatures" table to each layer and sets a definition expression
 * on the joined columns. For an inverse filter it removes that join and excludes the object ids
 * that match the filter, while the "All" filter drops the join and clears the expression. Layers
 * that throw are collected and reported together in one warning. Afterwards, unique value renderer
 * fields are requalified to match each layer's join state, and the table of contents and active
 * view are refreshed.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.GroupFiltering.NetworkViewFiltering
{
    public class He7GroupFeatureLayerCreator
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        private readonly FogGeoprocessor m_geoprocessor;
        /// <summary>
        /// Name given to the join when a layer has no join yet.
        /// </summary>
        private const string GROUP_JOIN_NAME = "GroupJoin";

        public He7GroupFeatureLayerCreator(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
            m_geoprocessor = new FogGeoprocessor();
        }

        public void FilterByTableJoinUsingFilterFromDialog()
        {
            IHe7GenericGroupFilter filter = null;
            var invers = false;
            using (var dialog = new GroupSelectionDialog(m_structure))
            {
                // On cancel nothing is changed; the dialog's values are copied out before it is
                // disposed.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                filter = dialog.GroupFilter;
                invers = dialog.Invers;
            }

            FilterByTableJoin(filter, invers);
        }

        private void FilterByTableJoin(IHe7GenericGroupFilter filter, bool invers)
        {
            // Selection filters are rejected before any layer is touched.
            if (filter.Type == EGroupFilterType.Selection)
            {
                throw new InvalidOperationException("Unsupported filter type");
            }

            var skippedLayerNames = new HashSet<string>();

            var he7Features = m_structure["GroupFeatures"];
            var joinTable = he7Features.ESRITable;

            using (new WaitCursorHelper().Start(false))
            {
                if (filter.Type == EGroupFilterType.All)
                {
                    // "All" combined with inverse is rejected; "All" itself removes the join and
                    // clears the expression, so every feature shows again.
                    if (invers)
                    {
                        throw new InvalidOperationException("Combination of all and invers not allowed");
                    }
                    foreach (var groupedLayerName in GroupedElementNames)
                    {
                        var groupedLayer = m_structure[groupedLayerName];
                        if (groupedLayer.ESRIFeatureLayer == null)
                        {
                            continue;
                        }

                        // Each layer is handled in its own try block, so one failing layer is
                        // recorded by display name while the rest are still filtered.
                        try
                        {
                            RemoveJoin(groupedLayer.ESRIFeatureLayer, joinTable);
                            ((IFeatureLayerDefinition)groupedLayer.ESRIFeatureLayer).DefinitionExpression = string.Empty;
                        }
                        catch (Exception)
                        {
                            skippedLayerNames.Add(groupedLayer.DisplayName);
                        }
                    }
                }
                else
                {
                    // "GroupFeatures" rows are joined on their ElementId column against the
                    // layer's id field.
                    var groupIdESRIName = he7Features.Fields.FindESRIName("ElementId");

                    foreach (var layerName in GroupedElementNames)
                    {
                        var layer = m_structure[layerName];
                        if (layer.ESRIFeatureLayer == null)
                        {
                            continue;
                        }

                        try
                        {
                            // The inverse case works from a plain object id list and needs no
                            // join, whereas the normal case needs a left inner join, so only
                            // features with a matching group row remain.
                            if (invers)
                            {
                                RemoveJoin(layer.ESRIFeatureLayer, joinTable);
                            }
                            else
                            {
                                AddJoinIfNotExists(layer.ESRIFeatureLayer, layer.Fields.IDField.ESRIName, joinTable, groupIdESRIName, esriJoinType.esriLeftInnerJoin);
                            }

                            // This runs after the join step because the normal expression
                            // references "GroupFeatures" columns qualified by that table's DBName.
                            var defExpr = GetDefinitionExpression(layer, filter, invers);
                            ((IFeatureLayerDefinition)layer.ESRIFeatureLayer).DefinitionExpression = defExpr;
                        }
                        catch (Exception)
                        {
                            skippedLayerNames.Add(layer.DisplayName);
                        }
                    }
                }

                // Runs after the joins change, because joined layers need table-qualified renderer
                // field names.
                AdaptFeatureRenderers();
                ((IMxDocument)m_appContext.Document).UpdateContents();
                m_appContext.ActiveView.Refresh();
            }

            DisplaySkippedLayerWarningIfAny(skippedLayerNames);
        }

        private void DisplaySkippedLayerWarningIfAny(HashSet<string> layerNames)
        {
            // With no skipped layers, no message is shown.
            if (!layerNames.Any())
            {
                return;
            }
            var layers = FogQueryConstructor.CreateCommaSeparatedList(layerNames);
            m_appContext.ShowWarningMessage(string.Format(Resources.FILTERING_NOT_POSSIBLE_FOR_THE_FOLLOWING_LAYERS, layers));
        }

        private void RemoveJoin(IFeatureLayer featureLayer, ITable joinTable)
        {
            // Does nothing if this table is not joined to the layer.
            if (!CartoUtils.HasJoinFrom(featureLayer, joinTable))
            {
                return;
            }

            // If this is the layer's only join, all joins are removed; otherwise only the join to
            // this table is removed by name through the geoprocessor.
            if (CartoUtils.GetJoins(featureLayer).Count == 1)
            {
                TableJoinUtils.RemoveAllJoins(featureLayer);
                return;
            }

            var joinTableName = (joinTable as IDataset).Name;
            m_geoprocessor.RemoveJoinFromTable(featureLayer, joinTableName);
        }

        private void AddJoinIfNotExists(IFeatureLayer featureLayer, string layerKeyField, ITable table, string tableKeyField, esriJoinType joinType)
        {
            // A first join is created as a one-to-one relationship named GROUP_JOIN_NAME. If the
            // table is already joined nothing happens; otherwise the geoprocessor adds it
            // alongside the existing joins.
            if (!CartoUtils.HasJoin(featureLayer))
            {
                TableJoinUtils.JoinAsOneToOneRelationship(GROUP_JOIN_NAME, featureLayer, table, tableKeyField, layerKeyField, joinType);
            }
            else
            {
                if (CartoUtils.HasJoinFrom(featureLayer, table))
                {
                    return;
                }
                m_geoprocessor.AddJoinToTable(featureLayer, layerKeyField, table, tableKeyField, joinType);
            }
        }

        private string GetDefinitionExpression(IFogElement element, IHe7GenericGroupFilter filter, bool invers)
        {
            if (invers)
            {
                // The filter is built with false, so this query finds the features that do match
                // the group filter, and their OIDs are collected.
                var layerFilter = He7GroupQueryHelper.MakeGroupQueryFilter(element, filter, false, FogQueryConstructor.MakeFieldsList(element, true, false));
                var oidList = new List<int>();
                using (var c = FOGCursor.MakeSearchCursor(element, layerFilter, true))
                {
                    foreach (var row in c.Rows)
                    {
                        oidList.Add(row.OID);
                    }
                }
                // Matches on OIDs 3 and 7 yield a negated "DBName.OIDField IN" list of 3 and 7,
                // which hides exactly those features. With no matches the expression is empty and
                // every feature shows.
                if (oidList.Any())
                {
                    return FogQueryConstructor.Not(element.DBName + "." + element.Fields.OIDFieldName  + " IN (" + FogQueryConstructor.CreateCommaSeparatedList(oidList, false) + ")");
                }
                else
                {
                    return string.Empty;
                }
            }

            var groupFeatures = m_structure["GroupFeatures"];
            var schemaTypeFieldName = groupFeatures.Fields.FindESRIName("ElementType");
            var groupIdFieldName = groupFeatures.Fields.FindESRIName("GroupId");

            // Lists the element types whose "GroupFeatures" rows count for this layer, starting
            // with the layer's own DBName.
            var allowedElementNamesForEachFilter = new List<string>();
            allowedElementNamesForEachFilter.Add(element.DBName);

            // A Pipe layer also accepts rows typed as weirs, orifices, pumps, throttles, valves
            // and both controller kinds, and a Manhole layer accepts basins, soakaways and
            // outlets.
            if (element.InternalName == "Pipe")
            {
                allowedElementNamesForEachFilter.Add(m_structure["Weir"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Orifice"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Pump"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Throttle"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Valve"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["QController"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["HController"].DBName);
            }
            else if (element.InternalName == "Manhole")
            {
                allowedElementNamesForEachFilter.Add(m_structure["Basin"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Soakaway"].DBName);
                allowedElementNamesForEachFilter.Add(m_structure["Outlet"].DBName);
            }

            var queryForElement = groupFeatures.DBName + "." + schemaTypeFieldName + " IN (" + FogQueryConstructor.CreateCommaSeparatedList(allowedElementNamesForEachFilter, true) + ")";
            
            var groupedGroupNames = new List<string>();

            // A single group contributes its own name, while a meta group contributes the names of
            // all its groups.
            if (filter.Type == EGroupFilterType.SingleGroup)
            {
                groupedGroupNames.Add(filter.Name);
            }
            else if (filter.Type == EGroupFilterType.MetaGroup)
            {
                groupedGroupNames.AddRange(((IHe7MetaGroupFilter)filter).Groups.Select(groupFilter => groupFilter.Name));
            }

            // For "All", rows with a null ElementType, meaning no joined group row, are kept
            // alongside the allowed types.
            if (filter.Type == EGroupFilterType.All)
            {
                return FogQueryConstructor.Or(groupFeatures.DBName + "." + schemaTypeFieldName + " IS NULL", queryForElement);
            }

            // A meta group with no groups yields only the element type condition, so there is no
            // restriction by group.
            if (!groupedGroupNames.Any())
            {
                return queryForElement;
            }

            // For single group G1 on a Manhole layer, the result is ElementType IN (Manhole,
            // Basin, Soakaway, Outlet DBNames) AND GroupId IN (G1).
            var queryForGroups = groupFeatures.DBName + "." + groupIdFieldName + " IN (" + FogQueryConstructor.CreateCommaSeparatedList(groupedGroupNames, true) + ")";
            return FogQueryConstructor.And(queryForElement, queryForGroups);
        }

        /// <summary>
        /// The keys of the element-to-type mapping, rebuilt as a new array on each access.
        /// </summary>
        private string[] GroupedElementNames => FogElementToHeTypeMapping.HeTypeByFogElementName.Keys.ToArray();

        private void AdaptFeatureRenderers()
        {
            foreach (var layerName in GroupedElementNames)
            {
                var layer = m_structure[layerName];
                var featureLayer = layer.ESRIFeatureLayer;
                if (featureLayer == null)
                {
                    continue;
                }

                // Only unique value renderers are adjusted; other renderers are left unchanged.
                var uniqueValueRenderer = ((IGeoFeatureLayer)featureLayer).Renderer as IUniqueValueRenderer;
                if (uniqueValueRenderer == null)
                {
                    continue;
                }

                var hasJoin = CartoUtils.HasJoin(featureLayer);
                // A dot in the first renderer field is taken to mean the name is table-qualified.
                var containsTablename = uniqueValueRenderer.Field[0].Contains('.');

                // If the join state and the qualification already agree, the layer is skipped.
                if (hasJoin == containsTablename)
                {
                    continue;
                }

                var original = uniqueValueRenderer.Field[0];
                var field = original;

                if (hasJoin)
                {
                    // A joined layer needs the field qualified with the layer's DBName using the
                    // workspace's SQL syntax.
                    field = ((ISQLSyntax)layer.Workspace).QualifyColumnName(layer.DBName, field);
                }
                else
                {
                    try
                    {
                        // Without a join the qualifier is dropped, so "Pipe.Material" becomes
                        // "Material".
                        field = field.Split('.')[1];
                    }
                    catch (Exception)
                    {
                        field = original;
                    }
                }
                uniqueValueRenderer.Field[0] = field;
            }
        }
    }
}
