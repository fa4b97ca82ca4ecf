/*
 * Builds HE7 catchment data from an imported area table. Each row names a pipe and gives a total
 * and an impervious area; the row becomes a connection point for that pipe and, for non-sanitary
 * pipes, a green and a building area split by the impervious ratio. InitAreaImport loads default
 * runoff parameters, which CustomSiteAreaInit uses to fill an empty parameter set ID on storm site
 * areas. Connection points are deduplicated per pipe ID through the shared ConnectionPoints
 * collection. Invalid rows are either skipped or reported in Warnings.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;
using FOG.Project.HystemExtran7.Catchment;
using ESRI.ArcGIS.Geometry;
using ProgressBarCtrl = FOG.Interfaces.IFogProgressBar;


namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    class He7MdbAreasConstructor : HeMdbAreasConstructor
    {
        /// <summary>
        /// This dataset is loaded in InitAreaImport; CustomSiteAreaInit reads it, so that
        /// initialisation must run first.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> m_defaultParametersDataset;

        protected override void InitAreaImport(IFogProjectTableImportInfo importInfo)
        {
            base.InitAreaImport(importInfo);
            m_defaultParametersDataset = new He7DefaultRunoffParametersDataset(this.Structure);
            // Loading right after creation makes the defaults available to every site area of this
            // import.
            m_defaultParametersDataset.LoadData();
        }

        protected override void CustomSiteAreaInit(IFeatureBuffer buffer, IFogElement siteElement)
        {
            base.CustomSiteAreaInit(buffer, siteElement);
            // Only storm site areas get a default runoff parameter set; other site elements keep
            // whatever the base initialisation wrote.
            if (He7CatchmentEngine.IsStormSiteAreaElement(siteElement))
            {
                UpdateRunoffParameterIdByDefaultsIfRequired(siteElement, buffer);
            }
        }

        /// <summary>
        /// Sets the default Parameter Set Id on an area element if no valid value was imported.
        /// </summary>
        /// <param name="areaElement"></param>
        /// <param name="featureBuffer"></param>
        private void UpdateRunoffParameterIdByDefaultsIfRequired(IFogElement areaElement, IFeatureBuffer featureBuffer)
        {
            var parameterSetId = areaElement.GetRowValue<string>(featureBuffer, He7StructureConstants.SiteAreas.PARAMETER_SET_ID);
            // Null and empty both count as missing, and any non-empty imported value is kept
            // unchanged.
            if (string.IsNullOrEmpty(parameterSetId))
            {
                parameterSetId = He7CatchmentEngine.GetDefaultRunoffParameters(
                    m_defaultParametersDataset, areaElement);
                areaElement.SetRowValue(featureBuffer, He7StructureConstants.SiteAreas.PARAMETER_SET_ID,
                                        parameterSetId);
            }
        }

        protected override AreaInfoExtractor CreateAreaExtractor(IFogProjectTableImportInfo importInfo, TableFieldAssociations fieldAssociations)
        {
            AreaInfoExtractor extractor = new AreaInfoExtractor
                    {
                        ConnectionPointElement =
                            Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME],
                        ExternalTable = importInfo.CorrespondingTable,
                        FieldAssociations = fieldAssociations
                    };
            // The extractor is told which connection point fields hold the total and the building
            // area; its IsValid result gates CreateAreas.
            extractor.Initialize(He7StructureConstants.ConnectionPoints.TOTAL_AREA,
                He7StructureConstants.ConnectionPoints.BUILDING_AREA);
            return extractor;
        }

        /// <summary>
        /// Creates a Catchments ConnectionPoint at the upstream side of the specified pipe.
        /// </summary>
        /// <param name="pipe">The pipe element on which to place a new ConnectionPoint at its upstream end.</param>
        /// <param name="totalArea"></param>
        /// <param name="imperviousArea"></param>
        /// <remarks>Duplicated ConnectionPoint creation is prevented by checking if the pipe's sourceId is
        /// already in the m_connectionPoints collection.</remarks>
        protected override void CreateConnectionPoint(ImportPipeInfo pipe, double totalArea, double imperviousArea)
        {
            IFogElement connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            // A pipe ID already in ConnectionPoints means a point exists, so later rows for the
            // same pipe add no second point and their areas are not added to it.
            if (!ConnectionPoints.Contains(pipe.ID))
            {
                IFeatureBuffer connectionPointBuffer = CreateConnectionPointBuffer(pipe);
                connectionPointElement.SetRowValue(connectionPointBuffer, He7StructureConstants.ConnectionPoints.TOTAL_AREA, totalArea);
                connectionPointElement.SetRowValue(connectionPointBuffer, He7StructureConstants.ConnectionPoints.BUILDING_AREA, imperviousArea);
                ConnectionPointFeatureCursor.InsertFeature(connectionPointBuffer);
                ConnectionPoints.Add(pipe.ID);
                connectionPointBuffer.ReleaseComObject();
            }
        }

        /// <summary>
        /// Create areas by table access
        /// </summary>
        /// <param name="importInfo">Information about import configuration as well as 
        /// corresponding external table information.</param>
        /// <param name="fieldAssociations"></param>
        public override void CreateAreas(IFogProjectTableImportInfo importInfo, TableFieldAssociations fieldAssociations)
        {
            InitAreaImport(importInfo);
            // Both insert cursors stay open for the whole loop and are disposed by the using
            // block, including on the early returns below.
            using (FOGCursor greenCursor = FOGCursor.MakeInsertCursor(m_greenElement.ESRIFeatureClass),
                buildingCursor = FOGCursor.MakeInsertCursor(m_buildingElement.ESRIFeatureClass))
            {
                AreaInfoExtractor extractor = CreateAreaExtractor(importInfo, fieldAssociations);
                ITable areaTable = importInfo.CorrespondingTable;
                if (!extractor.IsValid)
                    return;
                string pipeIdFieldName;
                // The pipe ID column is found through the import map entry for the pipe element's
                // ID field; without that mapping no areas are created.
                if (!importInfo.Map.TryGetValue(Structure[StructureConstants.Pipes.ELEMENT_NAME]
                           .Fields.IDField.ESRIName, out pipeIdFieldName))
                    return;
                int pipeIdColumnIndex = areaTable.FindField(pipeIdFieldName);
                using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(areaTable))
                {
                    foreach (IRow areaRow in searchCursor.Rows)
                    {
                        var pipeId = areaRow.Value[pipeIdColumnIndex] as string;
                        var totalArea = extractor.GetTotalArea(areaRow);
                        var imperviousArea = extractor.GetImperviousArea(areaRow);
                        HeImportPipeInfo pipe; IPolyline pipePolyline;
                        // A row is used only when its pipe resolves to a polyline, totalArea is
                        // positive and imperviousArea is not negative; other rows are skipped
                        // silently but still advance the progress bar.
                        if ((pipePolyline = GetPipePolyline(pipeId, out pipe)) != null && totalArea > 0 && imperviousArea >= 0)
                        {
                            if (totalArea < imperviousArea)
                                Warnings.Add(string.Format(Resources.WARNING_TOTAL_AREA_LESS_IMPERVIOUS_AREA_TEMPLATE,
                                                    pipeId));
                            else
                            {
                                // Example: totalArea 2000, imperviousArea 500 and pipe length 100
                                // give defaultWidth 20, a connection point with 0.2 and 0.05 after
                                // dividing by 10000, imperviousRatio 0.25 and greenRatio 0.75.
                                var defaultWidth = totalArea / pipe.Length;
                                CreateConnectionPoint(pipe, totalArea / 10000, imperviousArea / 10000);
                                // Sanitary sewerage pipes get only the connection point, with no
                                // green or building area.
                                if (pipe.Type != HeSewerType.SanitarySewerage)
                                {
                                    var imperviousRatio = imperviousArea / totalArea;
                                    var greenRatio = 1 - imperviousRatio;
                                    CreateGreen(greenCursor, pipe, pipePolyline, greenRatio, defaultWidth);
                                    CreateBuilding(buildingCursor, pipe, pipePolyline, imperviousRatio, defaultWidth);
                                }
                            }
                        }
                        ProgressBar.Step();
                    }
                }
            }
        }

    }
}
