/*
 * Defines how CAD drawing tables map onto HE7 structure elements during data transfer. Each
 * Create…TableRules override builds a HeTableAssociations for one target element, attaches a
 * TableFieldAssociations that names the source table, adds special field rules and registers the
 * result in m_tableAssotiations under the element name. Connection points are read from model
 * space with one explicit field mapping; all other elements are read from paper space. The area
 * elements get generated IDs, hidden inlet IDs and a yes/no default, while the point flow source
 * gets a generated name, a hidden inlet ID and an inflow interval.
 */
using FOG.Project.HystemExtran7;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal sealed class He7CadAssociationsFactory: HeCadAssociationsFactory
    {
        public He7CadAssociationsFactory(IFogStructure structure)
            :base(structure)
        {
        }
        /// <summary>
        /// Connection points are the only element read from model space and the only one with an
        /// explicit field mapping: BUILDING_AREA is filled from the source field
        /// DurchlaessigeFlaeche. No special values are added, so no ID is generated here.
        /// </summary>
        protected override void CreateConnectionPointTableRules()
        {
            HeTableAssociations connectionPointAssociations = new HeTableAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME, Structure)
                                                                  {
                                                                      ContentType = (short) CadSettingsContentTypes.ModelSpace
                                                                  };
            // The second constructor argument names the source table, and AddMainTable is given
            // the same name so the field mapping attaches to that table.
            TableFieldAssociations connectionPointAssoc =
                new TableFieldAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME, "HaltungsGrenze", Structure);
            connectionPointAssoc.Add(He7StructureConstants.ConnectionPoints.BUILDING_AREA, "DurchlaessigeFlaeche");
            connectionPointAssociations.AddMainTable("HaltungsGrenze", connectionPointAssoc);
            // Registration is keyed by the same element name the HeTableAssociations was built
            // for.
            m_tableAssotiations.Add(StructureConstants.ConnectionPoints.ELEMENT_NAME, connectionPointAssociations);
        }
        protected override void CreateWaterTableRules()
        {
            HeTableAssociations waterAssociations = new HeTableAssociations(He7StructureConstants.Waters.ELEMENT_NAME, Structure)
                                                       {
                                                           ContentType = (short) CadSettingsContentTypes.PaperSpace
                                                       };
            TableFieldAssociations waterAssoc =
                new TableFieldAssociations(He7StructureConstants.Waters.ELEMENT_NAME, "Gewerbe Bauliche Anlage", Structure);
            // The ID field gets a SpecialFieldValue built from m_generated with
            // SpecialFieldValueType.Value, and both inlet IDs become hidden fields; the same rules
            // recur for greens, roads and buildings.
            waterAssociations.AddSpecialValue(He7StructureConstants.Waters.ID, new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            waterAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.STORM_INLET_ID, new HiddenField());
            waterAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new HiddenField());
            // The no-runoff field gets a DefaultList over m_lstYesNo with 1 as its second
            // argument, identical for waters, greens, roads, buildings and catchments.
            waterAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.NO_RUNOFF, new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            waterAssociations.AddMainTable("Gewerbe Bauliche Anlage", waterAssoc);
            m_tableAssotiations.Add(He7StructureConstants.Waters.ELEMENT_NAME, waterAssociations);
        }
        protected override void CreateGridTableRules()
        {
            // Greens follow the same pattern as waters, with their own ID constant and source
            // table name.
            HeTableAssociations gridAssociations = new HeTableAssociations(He7StructureConstants.Greens.ELEMENT_NAME, Structure)
                                                      {
                                                          ContentType = (short) CadSettingsContentTypes.PaperSpace
                                                      };
            TableFieldAssociations gridAssoc =
                new TableFieldAssociations(He7StructureConstants.Greens.ELEMENT_NAME, "Gehölz", Structure);
            gridAssociations.AddSpecialValue(He7StructureConstants.Greens.ID, new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            gridAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.STORM_INLET_ID, new HiddenField());
            gridAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new HiddenField());
            gridAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.NO_RUNOFF, new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            gridAssociations.AddMainTable("Gehölz", gridAssoc);
            m_tableAssotiations.Add(He7StructureConstants.Greens.ELEMENT_NAME, gridAssociations);
        }
        protected override void CreateRoadTableRules()
        {
            // Roads repeat the water pattern; only the element, its ID constant and the source
            // table name differ.
            HeTableAssociations roadAssociations = new HeTableAssociations(He7StructureConstants.Roads.ELEMENT_NAME, Structure)
                                                      {
                                                          ContentType = (short) CadSettingsContentTypes.PaperSpace
                                                      };
            TableFieldAssociations roadAssoc =
                new TableFieldAssociations(He7StructureConstants.Roads.ELEMENT_NAME, "Dach", Structure);
            roadAssociations.AddSpecialValue(He7StructureConstants.Roads.ID, new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            roadAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.STORM_INLET_ID, new HiddenField());
            roadAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new HiddenField());
            roadAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.NO_RUNOFF, new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            roadAssociations.AddMainTable("Dach", roadAssoc);
            m_tableAssotiations.Add(He7StructureConstants.Roads.ELEMENT_NAME, roadAssociations);
        }
        protected override void CreateBuildingTableRules()
        {
            // Buildings repeat the same pattern as well, each rule keyed to the building element.
            HeTableAssociations buildingAssociations = new HeTableAssociations(He7StructureConstants.Buildings.ELEMENT_NAME, Structure)
                                                          {
                                                              ContentType = (short) CadSettingsContentTypes.PaperSpace
                                                          };
            TableFieldAssociations buildingAssoc =
                new TableFieldAssociations(He7StructureConstants.Buildings.ELEMENT_NAME, "Brache", Structure);
            buildingAssociations.AddSpecialValue(He7StructureConstants.Buildings.ID, new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            buildingAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.STORM_INLET_ID, new HiddenField());
            buildingAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new HiddenField());
            buildingAssociations.AddSpecialValue(He7StructureConstants.SiteAreas.NO_RUNOFF, new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            buildingAssociations.AddMainTable("Brache", buildingAssoc);
            m_tableAssotiations.Add(He7StructureConstants.Buildings.ELEMENT_NAME, buildingAssociations);
        }
        protected override void CreateCatchmentTableRules()
        {
            // Catchments draw their constants from StructureConstants, He7StructureConstants and
            // HeStructureConstants for the ID, inlet and no-runoff fields; otherwise their rules
            // match the site areas.
            HeTableAssociations catchmentAssociations = new HeTableAssociations(StructureConstants.Catchments.ELEMENT_NAME, Structure)
                                                           {
                                                               ContentType = (short) CadSettingsContentTypes.PaperSpace
                                                           };
            TableFieldAssociations catchmentAssoc = new TableFieldAssociations(StructureConstants.Catchments.ELEMENT_NAME, "GIPS_FLAECHE", Structure);
            catchmentAssociations.AddSpecialValue(StructureConstants.Catchments.CATCHMENT_ID,
                                                  new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            catchmentAssociations.AddSpecialValue(He7StructureConstants.Catchments.SANITARY_INLET_ID, new HiddenField());
            catchmentAssociations.AddSpecialValue(He7StructureConstants.Catchments.STORM_INLET_ID, new HiddenField());
            catchmentAssociations.AddSpecialValue(HeStructureConstants.Catchments.NO_RUNOFF, new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            catchmentAssociations.AddMainTable("GIPS_FLAECHE", catchmentAssoc);
            m_tableAssotiations.Add(StructureConstants.Catchments.ELEMENT_NAME, catchmentAssociations);
        }
        protected override void CreateSanitaryTableRules()
        {  
            // Point flow sources, also read from paper space, get a generated NAME instead of an
            // ID, a hidden INLET_ID and a DefaultInterval for INFLOW built from 0, double.MaxValue
            // and 0; they get no no-runoff default.
            HeTableAssociations pumpStationAssociations = new HeTableAssociations(He7StructureConstants.PointFlowSource.ELEMENT_NAME, Structure){ContentType = (short) CadSettingsContentTypes.PaperSpace};
            TableFieldAssociations pumpStationAssoc = new TableFieldAssociations(He7StructureConstants.PointFlowSource.ELEMENT_NAME, "Gewerbe Parkplatz", Structure);
            pumpStationAssociations.AddSpecialValue(He7StructureConstants.PointFlowSource.NAME, new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Value));
            pumpStationAssociations.AddSpecialValue(He7StructureConstants.PointFlowSource.INLET_ID, new HiddenField());
            pumpStationAssociations.AddSpecialValue(He7StructureConstants.PointFlowSource.INFLOW, new DefaultInterval<double>(0, double.MaxValue, 0));
            pumpStationAssociations.AddMainTable("Gewerbe Parkplatz", pumpStationAssoc);
            m_tableAssotiations.Add(He7StructureConstants.PointFlowSource.ELEMENT_NAME, pumpStationAssociations); 
        }

        /// <summary>
        /// Because this override is empty, no association is registered for sanitary catchments in
        /// this factory.
        /// </summary>
        protected override void CreateSanitaryCatchmentTableRules()
        {
            // do nothing
        }

        protected override SmartImporter InstantiateImporter()
        {
            // The importer is given the structure and this factory instance.
            return new He7CadImporter(Structure, this);
        }
    }
}
