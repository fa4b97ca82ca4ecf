/*
 * Defines how CAD data maps onto He7 structure elements. Each overridden rule method builds an
 * HeTableAssociations for one target element and pairs it with a TableFieldAssociations naming a
 * CAD source table. It attaches that pairing as the main table and registers the result through
 * AddAssociation. Five of the rule methods also set special values: the element ID becomes a
 * constant SpecialFieldValue over m_generated, both inlet IDs are hidden, and the no-runoff field
 * gets a DefaultList over m_lstYesNo. InstantiateImporter hands Structure and this factory to
 * He7CadImporter.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.DataTransfer;
using FOG.Project.Exceptions;
using FOG.Project.HystemExtran7;
using Business.Framework;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    /// <summary>
    /// The constructor only forwards the structure to HeCadAssociationsFactory; Structure,
    /// m_generated, m_lstYesNo and AddAssociation used below all come from the base class
    /// hierarchy.
    /// </summary>
    internal sealed class He7CadAssociationsFactory : HeCadAssociationsFactory
        {
            public He7CadAssociationsFactory(IFogStructure structure)
                : base(structure)
            {
            }
            #region Sanitary inets

            protected override void CreateConnectionPointTableRules()
            {
                // ContentType 9 here differs from the 16 used by every other rule in this class,
                // and the element name comes from StructureConstants rather than
                // He7StructureConstants.
                var m_connTable = new HeTableAssociations(
                            StructureConstants.ConnectionPoints.ELEMENT_NAME,
                            Structure)
                            {
                                ContentType = 9
                            };
                var cpBuildingTableFieldAssociation = new TableFieldAssociations(
                    StructureConstants.ConnectionPoints.ELEMENT_NAME,
                    "HaltungsGrenze",
                    Structure);
                // The only explicit field mapping in this class: the connection point's
                // BUILDING_AREA is tied to the CAD column DurchlaessigeFlaeche, passed as a
                // one-element array. This rule sets no special values at all.
                cpBuildingTableFieldAssociation.Add(He7StructureConstants.ConnectionPoints.BUILDING_AREA,
                                        new string[] { "DurchlaessigeFlaeche" });
                // The main-table name repeats the source name given to the field association;
                // every rule in this class keeps the two literals equal, so renaming only one
                // would leave them out of step.
                m_connTable.AddMainTable("HaltungsGrenze",
                                         cpBuildingTableFieldAssociation);
                AddAssociation(m_connTable);
            }

            #endregion

            #region Water inlet

            protected override void CreateWaterTableRules()
            {
                var m_waterTable = new HeTableAssociations(
                                 He7StructureConstants.Waters.ELEMENT_NAME,
                                 Structure)
                                 {
                                     ContentType = 16
                                 };
                var m_lateralTableFieldAssociation = new TableFieldAssociations(
                   He7StructureConstants.Waters.ELEMENT_NAME,
                    "Gewerbe Bauliche Anlage",
                  Structure);
                // The ID is not read from a column; it is a SpecialFieldValue of type Constant
                // wrapping the inherited m_generated.
                m_waterTable.AddSpecialValue(
                    He7StructureConstants.Waters.ID,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                // Both the storm and the sanitary inlet IDs are registered as HiddenField; the
                // green, road and building rules repeat this pattern with the same SiteAreas keys.
                m_waterTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.STORM_INLET_ID,
                    new HiddenField());
                m_waterTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.SANITARY_INLET_ID,
                    new HiddenField());
                // No-runoff gets a DefaultList over the inherited m_lstYesNo with 1 as its second
                // argument; each site-area rule repeats this exact call.
                m_waterTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.NO_RUNOFF,
                    new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
                m_waterTable.AddMainTable(
                    "Gewerbe Bauliche Anlage",
                    m_lateralTableFieldAssociation);
                AddAssociation(m_waterTable);
            }

            #endregion

            #region Grid inlets

            protected override void CreateGridTableRules()
            {
                // Same steps as CreateWaterTableRules; only the target element, Greens, and the
                // CAD source table, Gehölz, differ.
                var m_greenTable = new HeTableAssociations(
                                 He7StructureConstants.Greens.ELEMENT_NAME,
                                 Structure)
                                 {
                                     ContentType = 16
                                 };
                var m_gtmTableFieldAssociation = new TableFieldAssociations(
                  He7StructureConstants.Greens.ELEMENT_NAME,
                    "Gehölz",
                  Structure);
                m_greenTable.AddSpecialValue(
                    He7StructureConstants.Greens.ID,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                m_greenTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.STORM_INLET_ID,
                    new HiddenField());
                m_greenTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.SANITARY_INLET_ID,
                    new HiddenField());
                m_greenTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.NO_RUNOFF,
                    new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
                m_greenTable.AddMainTable("Gehölz", m_gtmTableFieldAssociation);
                AddAssociation(m_greenTable);
            }

            #endregion

            #region Roof

            protected override void CreateRoadTableRules()
            {
                // Targets the Roads element and reads the CAD table Dach, with the same generated
                // ID, hidden inlets and no-runoff default as the water and green rules.
                var m_roofTable = new HeTableAssociations(
                            He7StructureConstants.Roads.ELEMENT_NAME,
                            Structure)
                            {
                                ContentType = 16
                            };
                var m_gtmTableFieldAssociation = new TableFieldAssociations(
                  He7StructureConstants.Roads.ELEMENT_NAME,
                    "Dach",
                  Structure);
                m_roofTable.AddSpecialValue(He7StructureConstants.Roads.ID,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                m_roofTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.STORM_INLET_ID,
                    new HiddenField());
                m_roofTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.SANITARY_INLET_ID,
                    new HiddenField());
                m_roofTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.NO_RUNOFF,
                    new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
                m_roofTable.AddMainTable("Dach", m_gtmTableFieldAssociation);

                AddAssociation(m_roofTable);
            }

            #endregion

            #region Other

            protected override void CreateBuildingTableRules()
            {
                // Targets the Buildings element and reads the CAD table Brache, again with the
                // generated ID, both hidden inlet IDs and the m_lstYesNo default.
                var m_otherTable = new HeTableAssociations(
                            He7StructureConstants.Buildings.ELEMENT_NAME,
                            Structure)
                            {
                                ContentType = 16
                            };
                var m_wasteTableFieldAssociation = new TableFieldAssociations(
                   He7StructureConstants.Buildings.ELEMENT_NAME,
                    "Brache",
                  Structure);
                m_otherTable.AddSpecialValue(
                    He7StructureConstants.Buildings.ID,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                m_otherTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.STORM_INLET_ID,
                    new HiddenField());
                m_otherTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.SANITARY_INLET_ID,
                    new HiddenField());
                m_otherTable.AddSpecialValue(
                    He7StructureConstants.SiteAreas.NO_RUNOFF,
                    new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
                m_otherTable.AddMainTable("Brache",
                                           m_wasteTableFieldAssociation);

                AddAssociation(m_otherTable);
            }

            #endregion

            #region Sanitary Catchment

            protected override void CreateCatchmentTableRules()
            {
                // Catchment keys come from three constant classes: element name and ID from
                // StructureConstants, inlet IDs from He7StructureConstants and NO_RUNOFF from
                // HeStructureConstants, so a key change must be made in the right one.
                var m_sanitaryCatchmentTable = new HeTableAssociations(
                              StructureConstants.Catchments.ELEMENT_NAME,
                              Structure)
                              {
                                  ContentType = 16
                              };
                var m_sanCachTableFieldAssociation = new TableFieldAssociations(
                   StructureConstants.Catchments.ELEMENT_NAME,
                    "GIPS_FLAECHE",
                  Structure);
                m_sanitaryCatchmentTable.AddSpecialValue(
                   StructureConstants.Catchments.CATCHMENT_ID,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                m_sanitaryCatchmentTable.AddSpecialValue(
                   He7StructureConstants.Catchments.SANITARY_INLET_ID,
                    new HiddenField());
                m_sanitaryCatchmentTable.AddSpecialValue(
                    He7StructureConstants.Catchments.STORM_INLET_ID,
                    new HiddenField());
                m_sanitaryCatchmentTable.AddSpecialValue(
                    HeStructureConstants.Catchments.NO_RUNOFF,
                    new DefaultList<IDisplayedValue>(m_lstYesNo, 1));

                m_sanitaryCatchmentTable.AddMainTable(
                    "GIPS_FLAECHE",
                    m_sanCachTableFieldAssociation);

                AddAssociation(
                    m_sanitaryCatchmentTable);
            }
            #endregion

            #region Sanitary Measures

            /// <summary>
            /// Creates point flow input.
            /// </summary>
            protected override void CreateSanitaryTableRules()
            {
                // Point flow sources are keyed by NAME rather than ID and carry a single INLET_ID
                // instead of separate storm and sanitary inlets, so only one field is hidden here.
                HeTableAssociations m_pointOutput = new HeTableAssociations(
                       He7StructureConstants.PointFlowSource.ELEMENT_NAME,
                       Structure
                       ) { ContentType = 16 };
                TableFieldAssociations m_pointOutPutTableFA = new TableFieldAssociations(
                    He7StructureConstants.PointFlowSource.ELEMENT_NAME,
                    "Gewerbe Parkplatz",
                    Structure);
                m_pointOutput.AddSpecialValue(
                    He7StructureConstants.PointFlowSource.NAME,
                    new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.Constant));
                m_pointOutput.AddSpecialValue(
                   He7StructureConstants.PointFlowSource.INLET_ID,
                   new HiddenField());
                // DefaultInterval receives 0 and double.MaxValue, spanning every non-negative
                // finite double, with 0 as its third argument.
                m_pointOutput.AddSpecialValue(
                    He7StructureConstants.PointFlowSource.INFLOW_INTERMEDIATE,
                    new DefaultInterval<double>(0, double.MaxValue, 0));
                m_pointOutput.AddMainTable(
                    "Gewerbe Parkplatz",
                    m_pointOutPutTableFA);

                AddAssociation(m_pointOutput);
            }
            /// <summary>
            /// The body is empty, so this factory registers no association through this hook.
            /// </summary>
            protected override void CreateSanitaryCatchmentTableRules()
            {
            }

            #endregion

            protected override DataTransfer.SmartImporter InstantiateImporter()
            {
                // Passes this factory along with Structure, so the importer receives the object
                // holding the associations built by the rule methods above.
                return new He7CadImporter(Structure, this);
            }
        }
}
