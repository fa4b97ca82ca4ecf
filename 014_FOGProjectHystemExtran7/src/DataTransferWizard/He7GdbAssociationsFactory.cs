/*
 * Declares, for each element type the import handles, which source tables feed it and which source
 * column names may fill each of its fields. The constructor hands the structure to the base
 * factory and then runs CreateRules, which calls 21 rule builders in a fixed order. Each builder
 * creates one HeTableAssociations for a structure element and tags it with a ContentType number.
 * It attaches one or more TableFieldAssociations under source table names with AddMainTable, then
 * registers the result with AddAssociation. All builders read the same inherited Structure, and
 * InstantiateImporter passes the finished factory into the importer it creates.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Sealed subclass that overrides the base rule builders, filling them with this structure's
    /// element and field constants, and adds three private builders of its own for valves,
    /// throttles and external areas. Within this class, every builder is called only from
    /// CreateRules, and CreateRules is called only from the constructor. So an instance holds its
    /// complete rule set once construction returns.
    /// </summary>
    internal sealed class He7GdbAssociationsFactory : HeGdbAssociationsFactory
    {
        #region Constructor

        /// <summary>
        /// The base constructor runs first with the same structure. CreateRules therefore executes
        /// only after the base part of the object is fully constructed, and every builder passes
        /// the inherited Structure to both HeTableAssociations and TableFieldAssociations.
        /// </summary>
        public He7GdbAssociationsFactory(IFogStructure structure)
            : base(structure)
        {
            // Building the rules inside the constructor means no caller can obtain a factory that
            // holds only part of the rule set. If any builder throws, construction fails and no
            // instance is returned.
            CreateRules();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calls each rule builder exactly once. Every builder ends with a single AddAssociation
        /// call, so this method makes 21 AddAssociation calls in the order listed below. No builder
        /// reads anything an earlier one registered, so the order only decides the sequence in
        /// which the base factory receives the associations.
        /// </summary>
        private void CreateRules()
        {
            CreateManholeTableRules();
            CreatePipeTableRules();
            CreateBasinTableRules();
            // CreateOutletTableRules is not overridden in this class, so the inherited
            // implementation runs at this point, between the basin and weir builders.
            CreateOutletTableRules();
            CreateWeirTableRules();
            CreatePumpTableRules();
            CreateOrificeTableRules();
            // CreateValveTableRules and CreateThrottleTableRules are private here rather than
            // overrides, so the base factory cannot call them; they run only through these two
            // calls.
            CreateValveTableRules();
            CreateThrottleTableRules();
            // The two controller builders follow the structure builders and precede the area
            // builders, keeping all ContentType 3 network objects except the rain gauges together
            // in the call list.
            CreateQControllerRules();
            CreateHControllerRules();
            CreateCatchmentTableRules();
            CreateConnectionPointTableRules();
            CreateBuildingsTableRules();
            CreateRoadTableRules();
            CreateGreenTableRules();
            CreateWaterTableRules();
            CreateSanitaryTableRules();
            CreateSubcatchmentTableRules();
            // CreateExternalAreaTableRules is also private to this class and runs only here, after
            // the subcatchment builder and before the rain gauge builder, which is the last of the
            // 21.
            CreateExternalAreaTableRules();
            CreateRaingaugeRules();
        }

        /// <summary>
        /// Maps the single source table ConnectionPoint onto the connection point element. The
        /// identifier, type and total area each come from one fixed column name. The building area
        /// accepts four alternatives, so a table whose column is SEALED_AREA and one whose column
        /// is IMPERV_AREA both have a candidate for BUILDING_AREA. Road, green and water areas each
        /// accept one column name only.
        /// </summary>
        protected override void CreateConnectionPointTableRules()
        {
            // ContentType 8 is used by this association alone. The other builders use 2 for point
            // flow sources, 9 for pipes, 16 for area tables and 3 for the remaining network
            // objects. The value is set through an object initializer, so it is assigned right
            // after the constructor returns.
            var assotiations = new HeTableAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 8
                                   };
            // The collection initializer compiles into one Add(field, candidates) call per inner
            // brace pair, which is the same form AddPipeFieldRules writes out explicitly. The
            // first constructor argument names the structure element and the second matches the
            // source table name later given to AddMainTable.
            var tableRule = new TableFieldAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME,
                                                       "ConnectionPoint", Structure)
                                {
                                    {
                                        StructureConstants.ConnectionPoints.CONNECTION_POINT_ID, new[]
                                                                                                    {"ID"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.TYPE, new[]
                                                                                        {"TYPE"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.TOTAL_AREA, new[]
                                                                                              {"TOTAL_AREA"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.BUILDING_AREA, new[]
                                                                                                  {"IMPERV_AREA", "BUILDING_AREA",
                                                                                                   "SEALED_AREA", "Gebaeudeflaeche"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.ROAD_AREA, new[]
                                                                                              {"Strassenflaeche"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.GREEN_AREA, new[]
                                                                                               {"Gruenflaeche"}
                                    },
                                    {
                                        He7StructureConstants.ConnectionPoints.WATER_AREA, new[]
                                                                                               {"Gewaesserflaeche"}
                                    }
                                };

            // Attaches the field map under the table name ConnectionPoint, the same name given to
            // TableFieldAssociations above. Every builder in this class keeps those two names in
            // step.
            assotiations.AddMainTable("ConnectionPoint", tableRule);

            // Hands the finished association to the base factory. Nothing is added to it later in
            // this method, so every table and field rule has to be in place before this call.
            AddAssociation(assotiations);
        }

        /// <summary>
        /// Despite its name, this override fills the point flow source element from a table named
        /// PointFlowSource. Most of its 20 field rules take one column whose name matches the field
        /// constant's identifier, such as PERSONS from PERSONS. The exceptions are: the name is
        /// read from ID, the inlet also accepts Anschlussobjekt, and the intermediate inflow comes
        /// from CONSTANT_INFLOW.
        /// </summary>
        protected override void CreateSanitaryTableRules()
        {
            // ContentType 2 appears only in this association.
            var assotiations = new HeTableAssociations(He7StructureConstants.PointFlowSource.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 2
                                   };
            // All keys here come from He7StructureConstants.PointFlowSource, including the element
            // name. A source column that appears in none of these arrays has no rule in this map.
            var tableRule = new TableFieldAssociations(He7StructureConstants.PointFlowSource.ELEMENT_NAME,
                                                       "PointFlowSource", Structure)
                                {
                                    {He7StructureConstants.PointFlowSource.NAME, new[] {"ID"}},
                                    {
                                        He7StructureConstants.PointFlowSource.INLET_ID, new[]
                                                                                             {"INLET_ID", "Anschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.INFLOW_INTERMEDIATE, new[]
                                                                                                       {"CONSTANT_INFLOW"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.ACCOUNTING_PERIOD, new[]
                                                                                                     {"ACCOUNTING_PERIOD"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.AVERAGE_HOURLY_USE, new[]
                                                                                                      {"AVERAGE_HOURLY_USE"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.COMMENTS, new[]
                                                                                            {"COMMENTS"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.DEDUCTION, new[]
                                                                                             {"DEDUCTION"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.FACTOR, new[]
                                                                                          {"FACTOR"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.FRESH_WATER_CONSUMPTION, new[]
                                                                                                           {
                                                                                                               "FRESH_WATER_CONSUMPTION"
                                                                                                           }
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.HOUSE_NUMBER, new[]
                                                                                                {"HOUSE_NUMBER"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.INDEPENDENT_ASSIGNMENT, new[]
                                                                                                          {"INDEPENDENT_ASSIGNMENT"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.INFILTRATION_WATER, new[]
                                                                                                      {"INFILTRATION_WATER"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.INFLOW_MODEL, new[]
                                                                                                {"INFLOW_MODEL"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.PERSONS, new[]
                                                                                           {"PERSONS"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.SETTLEMENT_TYPE_ID, new[]
                                                                                                      {"SETTLEMENT_TYPE_ID"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.SEWAGE_TYPE, new[]
                                                                                               {"SEWAGE_TYPE"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.SOURCE, new[]
                                                                                          {"SOURCE"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.STREET, new[]
                                                                                          {"STREET"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.TIME_PATTERN_ID, new[]
                                                                                                   {"TIME_PATTERN_ID"}
                                    },
                                    {
                                        He7StructureConstants.PointFlowSource.WATER_CONSUMPTION, new[]
                                                                                                     {"WATER_CONSUMPTION"}
                                    }
                                };

            // Registers the map under PointFlowSource, the only source table accepted for this
            // element.
            assotiations.AddMainTable("PointFlowSource", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// The water, green, road and building builders differ only in their element, their table
        /// name and the constant used for ID. Each maps ID plus five site area fields (storm inlet,
        /// sanitary inlet, no runoff, slope class and parameter set) from identical candidate
        /// lists. A change to one of those alias lists must be repeated in the other three builders
        /// to keep the four area kinds consistent.
        /// </summary>
        protected override void CreateWaterTableRules()
        {
            // ContentType 16 is shared by six associations: the four site area tables, catchments
            // and external areas.
            var assotiations = new HeTableAssociations(He7StructureConstants.Waters.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };
            // Every key except ID comes from He7StructureConstants.SiteAreas rather than from
            // Waters, so this map uses the same field keys as the green, road and building maps.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Waters.ELEMENT_NAME, "Water",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Waters.ID, new[]
                                                                             {"ID"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.STORM_INLET_ID, new[]
                                                                                            {"STORM_INLET_ID", "INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new[]
                                                                                               {"SANITARY_INLET_ID", "SchmutzAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.NO_RUNOFF, new[]
                                                                                       {"NO_RUNOFF"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SLOPE_CLASS, new[]
                                                                                         {"Slope", "Neigung"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.PARAMETER_SET_ID, new[]
                                                                                              {"PARAMETER", "Parameter_Set"}
                                    }
                                };

            // Only the source table Water feeds this element.
            assotiations.AddMainTable("Water", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Same layout as the water rules, using the Greens element and ID constant. For example, a
        /// Green table whose storm column is RegenAnschlussobjekt has a candidate for
        /// STORM_INLET_ID, and one with SchmutzAnschlussobjekt has a candidate for
        /// SANITARY_INLET_ID.
        /// </summary>
        protected override void CreateGreenTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Greens.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };
            // INLET_ID and Anschlussobjekt are listed only under the storm inlet, so a table with
            // just one of those columns can match the storm inlet field but never the sanitary
            // one.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Greens.ELEMENT_NAME, "Green",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Greens.ID, new[]
                                                                             {"ID"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.STORM_INLET_ID, new[]
                                                                                            {"STORM_INLET_ID", "INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new[]
                                                                                               {"SANITARY_INLET_ID", "SchmutzAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.NO_RUNOFF, new[]
                                                                                       {"NO_RUNOFF"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SLOPE_CLASS, new[]
                                                                                         {"Slope", "Neigung"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.PARAMETER_SET_ID, new[]
                                                                                              {"PARAMETER", "Parameter_Set"}
                                    }
                                };

            // Registers the map under Green, the only source table for this element.
            assotiations.AddMainTable("Green", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Same layout as the water and green rules, using the Roads element and ID constant, with
        /// the source table named Road.
        /// </summary>
        protected override void CreateRoadTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Roads.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };
            // Slope class accepts Slope or Neigung and the parameter set accepts PARAMETER or
            // Parameter_Set, exactly as in the other three site area maps.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Roads.ELEMENT_NAME, "Road",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Roads.ID, new[]
                                                                            {"ID"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.STORM_INLET_ID, new[]
                                                                                            {"STORM_INLET_ID", "INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new[]
                                                                                               {"SANITARY_INLET_ID", "SchmutzAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.NO_RUNOFF, new[]
                                                                                       {"NO_RUNOFF"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SLOPE_CLASS, new[]
                                                                                         {"Slope", "Neigung"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.PARAMETER_SET_ID, new[]
                                                                                              {"PARAMETER", "Parameter_Set"}
                                    }
                                };

            assotiations.AddMainTable("Road", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Same layout as the other site area rules, using the Buildings element and ID constant.
        /// Note that the source table is named Building, in the singular.
        /// </summary>
        protected override void CreateBuildingsTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Buildings.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };
            // The keys after ID are again the shared SiteAreas constants, so all four area maps
            // have one field set.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Buildings.ELEMENT_NAME, "Building",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Buildings.ID, new[]
                                                                                {"ID"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.STORM_INLET_ID, new[]
                                                                                            {"STORM_INLET_ID", "INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SANITARY_INLET_ID, new[]
                                                                                               {"SANITARY_INLET_ID", "SchmutzAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.NO_RUNOFF, new[]
                                                                                       {"NO_RUNOFF"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.SLOPE_CLASS, new[]
                                                                                         {"Slope", "Neigung"}
                                    },
                                    {
                                        He7StructureConstants.SiteAreas.PARAMETER_SET_ID, new[]
                                                                                              {"PARAMETER", "Parameter_Set"}
                                    }
                                };

            assotiations.AddMainTable("Building", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Pumps link two manholes. FM_ID or Schacht oben gives the start manhole, TM_ID or Schacht
        /// unten the end manhole, CM_ID the control manhole, and TYPENO or Pumpentyp the pump type.
        /// The element name and the ID key come from StructureConstants, while the other four keys
        /// come from He7StructureConstants.
        /// </summary>
        protected override void CreatePumpTableRules()
        {
            // ContentType 3 is shared by ten associations: manholes, pumps, basins, weirs,
            // orifices, valves, throttles, both controllers and rain gauges.
            var assotiations = new HeTableAssociations(StructureConstants.Pumps.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // The start and end manhole candidates match those used for pipes, weirs and orifices,
            // so every one of these link tables names its manholes through the same column names.
            var tableRule = new TableFieldAssociations(StructureConstants.Pumps.ELEMENT_NAME, "Pump",
                                                       Structure)
                                {
                                    {
                                        StructureConstants.Pumps.PUMP_ID, new[]
                                                                              {"ID"}
                                    },
                                    {
                                        He7StructureConstants.Pumps.FROM_MANHOLE_ID, new[]
                                                                                        {"FM_ID", "Schacht oben"}
                                    },
                                    {
                                        He7StructureConstants.Pumps.TO_MANHOLE_ID, new[]
                                                                                      {"TM_ID", "Schacht unten"}
                                    },
                                    {
                                        He7StructureConstants.Pumps.CONTROL_MANHOLE_ID, new[]
                                                                                           {"CM_ID"}
                                    },
                                    {
                                        He7StructureConstants.Pumps.TYPE, new[]
                                                                             {"TYPENO", "Pumpentyp"}
                                    }
                                };

            assotiations.AddMainTable("Pump", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Basins carry only two rules: the identifier from ID, and the start water level from
        /// START_WATERLEVEL. Any other basin column in the source has no rule in this map.
        /// </summary>
        protected override void CreateBasinTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Basins.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // Both the element name and the keys come from He7StructureConstants.Basins.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Basins.ELEMENT_NAME, "Basin",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Basins.BASIN_ID, new[]
                                                                                  {"ID"}
                                    },
                                    {
                                        He7StructureConstants.Basins.START_WATER_LEVEL, new[]
                                                                                           {"START_WATERLEVEL"}
                                    }
                                };

            assotiations.AddMainTable("Basin", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Pipes are read from two source tables, Pipe and Haltung. Instead of an inline
        /// initializer, the two helper methods below build the field map, so both tables get the
        /// same 23 field rules.
        /// </summary>
        protected override void CreatePipeTableRules()
        {
            // ContentType 9 is used by the pipe association alone.
            var assotiations = new HeTableAssociations(StructureConstants.Pipes.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 9
                                   };


            // Each call builds its own TableFieldAssociations, so the two tables do not share a
            // rule object. By contrast, the catchment builder registers one object under two table
            // names.
            AddPipeTableAssociation("Pipe", assotiations);
            AddPipeTableAssociation("Haltung", assotiations);

            // Registration happens only after both source tables have been attached, so the base
            // factory receives one association that covers Pipe and Haltung.
            AddAssociation(assotiations);
        }

        /// <summary>
        /// Creates a pipe field map bound to the given source table name, fills it with the
        /// standard pipe rules, and attaches it to the caller's association under that same name.
        /// The association is passed in rather than created here, so that several table names can
        /// be added to one association before it is registered.
        /// </summary>
        private void AddPipeTableAssociation(string tableName, HeTableAssociations tableAssociations)
        {
            // The element name is always the pipe element, whatever table name is given. Only the
            // table name varies between calls.
            var tableRule = new TableFieldAssociations(StructureConstants.Pipes.ELEMENT_NAME,
                                                       tableName,
                                                       Structure);

            AddPipeFieldRules(tableRule);
            // Uses tableName for both the field map and AddMainTable, which keeps the two names in
            // step just as the inline builders do by hand.
            tableAssociations.AddMainTable(tableName, tableRule);
        }

        /// <summary>
        /// Static, because it touches only the map it is given. It adds 23 pipe field rules with
        /// explicit Add calls. Most accept a short code column and a long-form one, such as
        /// P_LENGTH or Länge for LENGTH. ID, the two statuses, material, type, area, roughness
        /// value, street, both side slopes and structure type accept a single name each.
        /// </summary>
        private static void AddPipeFieldRules(TableFieldAssociations fieldRules)
        {
            fieldRules.Add(StructureConstants.Pipes.PIPE_ID, new[]
                                                                 {
                                                                     "ID"
                                                                 });

            // The start and end manholes use the same FM_ID/Schacht oben and TM_ID/Schacht unten
            // candidates as pumps, weirs and orifices.
            fieldRules.Add(StructureConstants.Pipes.FROM_MANHOLE_ID, new[]
                                                                         {
                                                                             "FM_ID", "Schacht oben"
                                                                         });

            fieldRules.Add(StructureConstants.Pipes.TO_MANHOLE_ID, new[]
                                                                       {
                                                                           "TM_ID", "Schacht unten"
                                                                       });

            // F_PZ and T_PZ give the start and end levels. Their status columns F_PZ_STAT and
            // T_PZ_STAT feed FROM_STATUS and TO_STATUS, so a level and its status are separate
            // fields.
            fieldRules.Add(StructureConstants.Pipes.FROM_LEVEL, new[]
                                                                    {
                                                                        "F_PZ", "Sohle oben"
                                                                    });

            fieldRules.Add(StructureConstants.Pipes.TO_LEVEL, new[]
                                                                  {
                                                                      "T_PZ", "Sohle unten"
                                                                  });

            fieldRules.Add(StructureConstants.Pipes.FROM_STATUS, new[]
                                                                     {
                                                                         "F_PZ_STAT"
                                                                     });

            fieldRules.Add(StructureConstants.Pipes.TO_STATUS, new[]
                                                                   {
                                                                       "T_PZ_STAT"
                                                                   });

            fieldRules.Add(StructureConstants.Pipes.LENGTH, new[]
                                                                {
                                                                    "P_LENGTH", "Länge"
                                                                });

            // The cross section type and the special cross section identifier use
            // He7StructureConstants keys, while the ID, levels, length, diameter, type and slope
            // keys come from StructureConstants.
            fieldRules.Add(He7StructureConstants.Pipes.CROSS_SECTION_TYPE, new[]
                                                                              {
                                                                                  "CSEC_TYPE", "Profiltyp"
                                                                              });
            fieldRules.Add(He7StructureConstants.Pipes.SPECIAL_CROSS_SECTION_ID, new[]
                                                                                     {
                                                                                         "SONDERPRFILBEZEUCHNUNG", "Sonderprofilbezeichnung"
                                                                                     });

            // DIAMETER is filled from the profile height column, P_HEIGHT or Profilhöhe. The
            // profile width goes to the separate WIDTH field further down, from P_WIDTH or
            // Profilbreite.
            fieldRules.Add(StructureConstants.Pipes.DIAMETER, new[]
                                                                  {
                                                                      "P_HEIGHT", "Profilhöhe"
                                                                  });

            fieldRules.Add(He7StructureConstants.Pipes.MATERIAL, new[]
                                                                    {
                                                                        "MATNo"
                                                                    });

            fieldRules.Add(StructureConstants.Pipes.TYPE, new[]
                                                              {
                                                                  "P_TYPE"
                                                              });
            fieldRules.Add(He7StructureConstants.Pipes.REMARK, new[]
                                                                  {
                                                                      "REM", "Bemerkung"
                                                                  });
            // P_SLOPE or Gefaelle feeds SLOPE. This is separate from the two cross section side
            // slopes added below.
            fieldRules.Add(StructureConstants.Pipes.SLOPE, new[]
                                                               {
                                                                   "P_SLOPE", "Gefaelle"
                                                               });

            fieldRules.Add(He7StructureConstants.Pipes.WIDTH, new[]
                                                                 {
                                                                     "P_WIDTH", "Profilbreite"
                                                                 });

            fieldRules.Add(He7StructureConstants.Pipes.CROSS_SECTION_AREA, new[]
                                                                              {
                                                                                  "P_AREA"
                                                                              });

            // Roughness is split into two fields. P_ROUGH_TYPE or Einheit Rauhigkeit gives its
            // type, and P_ROUGH alone gives the value.
            fieldRules.Add(He7StructureConstants.Pipes.ROUGHNESS_TYPE, new[]
                                                                          {
                                                                              "P_ROUGH_TYPE", "Einheit Rauhigkeit"
                                                                          });

            fieldRules.Add(He7StructureConstants.Pipes.ROUGHNESS, new[]
                                                                     {
                                                                         "P_ROUGH"
                                                                     });

            fieldRules.Add(He7StructureConstants.Pipes.STREET, new[]
                                                                   {
                                                                       "STRASSE"
                                                                   });

            fieldRules.Add(He7StructureConstants.Pipes.CROSS_SECTION_SLOPE_LEFT, new[]
                                                                                     {
                                                                                         "NIEGUNGLINKS"
                                                                                     });

            fieldRules.Add(He7StructureConstants.Pipes.CROSS_SECTION_SLOPE_RIGHT, new[]
                                                                                      {
                                                                                          "NIEGUNGRECHTS"
                                                                                      });

            // STRUCTURE_TYPE is the last rule added. It accepts only a column of that same name.
            fieldRules.Add(He7StructureConstants.Pipes.STRUCTURE_TYPE, new[]
                                                                          {
                                                                              "STRUCTURE_TYPE"
                                                                          });
        }

        /// <summary>
        /// Maps the Manhole table onto the manhole element with 14 field rules. Coordinates come
        /// only from X_COORD and Y_COORD. Each level has its own status field: for example, M_BOT_Z
        /// or Sohlhöhe gives the bottom level and M_BOT_S gives its status. The diameter accepts
        /// M_DIAM or Schachtdurchmesser.
        /// </summary>
        protected override void CreateManholeTableRules()
        {
            var assotiations = new HeTableAssociations(StructureConstants.Manholes.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // Geländehöhe is a candidate for both SURFACE_LEVEL and TOP_LEVEL, so a source with
            // only that column offers it for both fields, while M_TOP is a candidate for TOP_LEVEL
            // alone.
            var tableRule = new TableFieldAssociations(StructureConstants.Manholes.ELEMENT_NAME, "Manhole",
                                                       Structure)
                                {
                                    {
                                        StructureConstants.Manholes.MANHOLE_ID, new[]
                                                                                    {"ID"}
                                    },
                                    {
                                        StructureConstants.Manholes.X_COORD, new[]
                                                                                 {"X_COORD"}
                                    },
                                    {
                                        StructureConstants.Manholes.Y_COORD, new[]
                                                                                 {"Y_COORD"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.SURFACE_LEVEL, new[]
                                                                                          {"Geländehöhe"}
                                    },
                                    {
                                        StructureConstants.Manholes.TOP_LEVEL, new[]
                                                                                   {"M_TOP", "Geländehöhe"}
                                    },
                                    {
                                        StructureConstants.Manholes.TOP_STATUS, new[]
                                                                                    {"M_TOP_S"}
                                    },
                                    {
                                        StructureConstants.Manholes.BOTTOM_LEVEL, new[]
                                                                                      {"M_BOT_Z", "Sohlhöhe"}
                                    },
                                    {
                                        StructureConstants.Manholes.BOTTOM_STATUS, new[]
                                                                                       {"M_BOT_S"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.REMARK, new[]
                                                                                  {"M_REM", "Bemerkung"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.STORAGE, new[]
                                                                                   {"M_STORAGE"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.OUTLET, new[]
                                                                                  {"M_OUTLET"}
                                    },
                                    {
                                        StructureConstants.Manholes.DIAMETER, new[]
                                                                                  {"M_DIAM", "Schachtdurchmesser"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.PRESSURE_TIGHT, new[]
                                                                                          {"PRESS_TIGHT", "Druckdichter Deckel"}
                                    },
                                    {
                                        He7StructureConstants.Manholes.NETWORK_TYPE, new[]
                                                                                         {"SEWERTYPE"}
                                    }
                                };

            // Registers the map under Manhole, the only source table for manholes.
            assotiations.AddMainTable("Manhole", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Weirs take their start and end manholes from the same candidates as pipes and pumps.
        /// They add crest level, width, opening height, discharge coefficient and type. The
        /// coefficient has three candidates: DISCH_COEFF, Verlustbeiwert and Überfallbeiwert. The
        /// valve rules accept the last two for their loss coefficient as well.
        /// </summary>
        protected override void CreateWeirTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Weirs.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // The crest level accepts CR_LEV or Schwellenhöhe, and the width accepts WIDTH or
            // Schwellenlänge. Every key comes from He7StructureConstants.Weirs.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Weirs.ELEMENT_NAME, "Weir",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Weirs.WEIR_ID, new[]
                                                                                {"ID"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.FROM_MANHOLE_ID, new[]
                                                                                        {"FM_ID", "Schacht oben"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.TO_MANHOLE_ID, new[]
                                                                                      {"TM_ID", "Schacht unten"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.CREST_LEVEL, new[]
                                                                                    {"CR_LEV", "Schwellenhöhe"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.WIDTH, new[]
                                                                              {"WIDTH", "Schwellenlänge"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.OPENING_HEIGHT, new[]
                                                                                        {"OPENING_HEIGHT", "Oeffnungsweite"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.COEFF, new[]
                                                                              {"DISCH_COEFF", "Verlustbeiwert", "Überfallbeiwert"}
                                    },
                                    {
                                        He7StructureConstants.Weirs.TYPE, new[]
                                                                             {"TYPE", "Wehrtyp"}
                                    }
                                };

            assotiations.AddMainTable("Weir", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Orifices have nine field rules. The cross section height accepts CROSS_SECTION_HEIGHT,
        /// Profilhoehe or Profilhöhe, which covers both the oe spelling and the umlaut spelling of
        /// one name. The coefficient comes from LOSS_COEFF or Auslaßbeiwert, and the bottom line
        /// comes from BOTTOM_LINE or Unterkante.
        /// </summary>
        protected override void CreateOrificeTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Orifices.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // The orifice type is read from ORIFICE_TYPE or Auslasstyp, not from a plain TYPE
            // column.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Orifices.ELEMENT_NAME, "Orifice",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Orifices.ORIFICE_ID, new[]
                                                                                      {"ID"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.FROM_MANHOLE_ID, new[]
                                                                                           {"FM_ID", "Schacht oben"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.TO_MANHOLE_ID, new[]
                                                                                         {"TM_ID", "Schacht unten"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.TYPE, new[]
                                                                                {"ORIFICE_TYPE", "Auslasstyp"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.CROSS_SECTION_HEIGHT, new[]
                                                                                                 {
                                                                                                     "CROSS_SECTION_HEIGHT",
                                                                                                     "Profilhoehe", "Profilhöhe"
                                                                                                 }
                                    },
                                    {
                                        He7StructureConstants.Orifices.CROSS_SECTION_WIDTH, new[]
                                                                                                {"CROSS_SECTION_WIDTH", "Profilbreite"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.CROSS_SECTION_TYPE, new[]
                                                                                               {"CROSS_SECTION_TYPE", "Profiltyp"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.COEFF, new[]
                                                                                 {"LOSS_COEFF", "Auslaßbeiwert"}
                                    },
                                    {
                                        He7StructureConstants.Orifices.BOTTOM_LINE, new[]
                                                                                       {"BOTTOM_LINE", "Unterkante"}
                                    }
                                };

            assotiations.AddMainTable("Orifice", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Private builder for valves, read from the source table Schieber. Unlike most tables
        /// here, its identifier comes from a Name column, not ID. Each manhole field accepts three
        /// candidates: the code name and a long name written with and without a space, such as
        /// FM_ID, Schachtoben and Schacht oben.
        /// </summary>
        private void CreateValveTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Valves.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // The gate length is read from Breite, the maximum level from Hubhoehe, and the start
            // level from Schieberanfangsstellung. Each of these has one candidate only.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Valves.ELEMENT_NAME, "Schieber",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Valves.VALVE_ID, new[]
                                                                                   {"Name"}
                                    },
                                    {
                                        He7StructureConstants.Valves.FROM_MANHOLE_ID, new[]
                                                                                          {"FM_ID", "Schachtoben", "Schacht oben"}
                                    },
                                    {
                                        He7StructureConstants.Valves.TO_MANHOLE_ID, new[]
                                                                                        {"TM_ID", "Schachtunten", "Schacht unten"}
                                    },
                                    {
                                        He7StructureConstants.Valves.LOSS_COEFF, new[]
                                                                                     {"GATE_COEFF", "Verlustbeiwert", "Überfallbeiwert"}
                                    },
                                    {
                                        He7StructureConstants.Valves.GATE_LENGTH, new[]
                                                                                      {"Breite"}
                                    },
                                    {
                                        He7StructureConstants.Valves.MAX_LEVEL, new[]
                                                                                    {"Hubhoehe"}
                                    },
                                    {
                                        He7StructureConstants.Valves.OPERATION_VELOCITY, new[]
                                                                                             {"Verfahrgeschwindigkeit"}
                                    },
                                    {
                                        He7StructureConstants.Valves.PLANNING_STATE, new[]
                                                                                         {"Planungsstatus"}
                                    },
                                    {
                                        He7StructureConstants.Valves.PROFILE_TYPE, new[]
                                                                                       {"Profiltyp"}
                                    },
                                    {
                                        He7StructureConstants.Valves.START_LEVEL, new[]
                                                                                      {"Schieberanfangsstellung"}
                                    }
                                };

            assotiations.AddMainTable("Schieber", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Private builder for throttles, read from the Drossel table with Name as the identifier.
        /// Its manhole fields accept only the spaced and unspaced long names, not FM_ID or TM_ID,
        /// so a throttle table that uses the code names has no candidate for them.
        /// </summary>
        private void CreateThrottleTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Throttles.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // Apart from the identifier and the manholes, every field here has exactly one
            // candidate: Typ, Sohlabstand, Exponent, Koeffizient, Planungsstatus, Ruckschlagklappe
            // and Einstauhohe.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Throttles.ELEMENT_NAME, "Drossel",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Throttles.THROTTLE_ID, new[]
                                                                                         {"Name"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.FROM_MANHOLE_ID, new[]
                                                                                             {"Schachtoben", "Schacht oben"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.TO_MANHOLE_ID, new[]
                                                                                           {"Schachtunten", "Schacht unten"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.TYPE, new[]
                                                                                  {"Typ"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.BOTTOM_LINE, new[]
                                                                                         {"Sohlabstand"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.EXPONENT, new[]
                                                                                      {"Exponent"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.COEFFICIENT, new[]
                                                                                         {"Koeffizient"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.PLANNING_STATE, new[]
                                                                                            {"Planungsstatus"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.NO_RETURN_FLOW, new[]
                                                                                            {"Ruckschlagklappe"}
                                    },
                                    {
                                        He7StructureConstants.Throttles.RETENTION_WATER_LEVEL, new[]
                                                                                                   {"Einstauhohe"}
                                    }
                                };

            assotiations.AddMainTable("Drossel", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Catchments can come from a table named Einzugsgebiet or one named Catchment. The inlet
        /// alias lists are identical to the site area ones, but the keys are the Catchments
        /// constants. There is no slope class or parameter set rule.
        /// </summary>
        protected override void CreateCatchmentTableRules()
        {
            var assotiations = new HeTableAssociations(StructureConstants.Catchments.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };
            // The map is created with the table name Einzugsgebiet, and this same object is
            // registered below under both names.
            var tableRule = new TableFieldAssociations(StructureConstants.Catchments.ELEMENT_NAME, "Einzugsgebiet",
                                                       Structure)
                                {
                                    {
                                        StructureConstants.Catchments.CATCHMENT_ID, new[]
                                                                                        {"ID"}
                                    },
                                    {
                                        He7StructureConstants.Catchments.SANITARY_INLET_ID, new[]
                                                                                                {"SANITARY_INLET_ID", "SchmutzAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.Catchments.STORM_INLET_ID, new[]
                                                                                             {"STORM_INLET_ID", "INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt"}
                                    },
                                    {
                                        He7StructureConstants.Catchments.NO_RUNOFF, new[]
                                                                                       {"NO_RUNOFF"}
                                    }
                                };

            // Attaching one TableFieldAssociations instance under both names means the two tables
            // share a single set of field rules. Any edit to this map applies to both.
            assotiations.AddMainTable("Einzugsgebiet", tableRule);
            assotiations.AddMainTable("Catchment", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Private builder for external areas, read from the ExternalArea table with Name as the
        /// identifier and ManholeId for the manhole. The remaining twelve fields each accept one
        /// column whose name matches the constant's identifier, for example TOTAL_AREA,
        /// RAINGAUGE_ID or OROHYDROGRAPHIC_FACTOR.
        /// </summary>
        private void CreateExternalAreaTableRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.ExternalAreas.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 16
                                   };

            // Every key comes from He7StructureConstants.ExternalAreas, and each array holds
            // exactly one candidate.
            var tableRule = new TableFieldAssociations(He7StructureConstants.ExternalAreas.ELEMENT_NAME,
                                                       "ExternalArea", Structure)
                                {
                                    {
                                        He7StructureConstants.ExternalAreas.NAME, new[]
                                                                                      {"Name"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.MANHOLE_ID, new[]
                                                                                            {"ManholeId"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.BASIC_DISCHARGE_RATE, new[]
                                                                                                      {"BASIC_DISCHARGE_RATE"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.CALCULATION_METHOD, new[]
                                                                                                    {"CALCULATION_METHOD"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.COMMENTS, new[]
                                                                                          {"COMMENTS"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.FROM_HEIGHT, new[]
                                                                                             {"FROM_HEIGHT"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.TO_HEIGHT, new[]
                                                                                           {"TO_HEIGHT"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.TIME_PATTERN_ID, new[]
                                                                                                 {"TIME_PATTERN_ID"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.LENGTH, new[]
                                                                                        {"LENGTH"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.NOT_ALLOCATED_AREA, new[]
                                                                                                    {"NOT_ALLOCATED_AREA"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.OROHYDROGRAPHIC_FACTOR, new[]
                                                                                                        {"OROHYDROGRAPHIC_FACTOR"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.RAINGAUGE_ID, new[]
                                                                                              {"RAINGAUGE_ID"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.SLOPE, new[]
                                                                                       {"SLOPE"}
                                    },
                                    {
                                        He7StructureConstants.ExternalAreas.TOTAL_AREA, new[]
                                                                                            {"TOTAL_AREA"}
                                    }
                                };

            assotiations.AddMainTable("ExternalArea", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Maps the QControler table: the identifier from ID, the start and end manholes from FM_ID
        /// and TM_ID only, MAX_FLOW for the flow limit, and VARIATION_RATE. Unlike pipes or pumps,
        /// no long-form manhole names are accepted here.
        /// </summary>
        protected override void CreateQControllerRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.QController.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // The source table name QControler appears both here and in AddMainTable below. Both
            // places must change together to keep the map and its registration consistent.
            var tableRule = new TableFieldAssociations(He7StructureConstants.QController.ELEMENT_NAME, "QControler",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.QController.Q_CONTROLLER_ID, new[]
                                                                                               {"ID"}
                                    },
                                    {
                                        He7StructureConstants.QController.FROM_MANHOLE_ID, new[]
                                                                                               {"FM_ID"}
                                    },
                                    {
                                        He7StructureConstants.QController.TO_MANHOLE_ID, new[]
                                                                                             {"TM_ID"}
                                    },
                                    {
                                        He7StructureConstants.QController.MAX_FLOW, new[]
                                                                                        {"MAX_FLOW"}
                                    },
                                    {
                                        He7StructureConstants.HController.VARIATION_RATE, new[]
                                                                                              {"VARIATION_RATE"}
                                    }
                                };

            assotiations.AddMainTable("QControler", tableRule);

            AddAssociation(assotiations);
        }


        /// <summary>
        /// Same shape as the Q controller rules, with MAX_WATER_LEVEL in place of MAX_FLOW, read
        /// from the HControler table. Manholes again accept only FM_ID and TM_ID.
        /// </summary>
        protected override void CreateHControllerRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.HController.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            var tableRule = new TableFieldAssociations(He7StructureConstants.HController.ELEMENT_NAME, "HControler",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.HController.H_CONTROLLER_ID, new[]
                                                                                               {"ID"}
                                    },
                                    {
                                        He7StructureConstants.HController.FROM_MANHOLE_ID, new[]
                                                                                               {"FM_ID"}
                                    },
                                    {
                                        He7StructureConstants.HController.TO_MANHOLE_ID, new[]
                                                                                             {"TM_ID"}
                                    },
                                    {
                                        He7StructureConstants.HController.MAX_WATER_LEVEL, new[]
                                                                                               {"MAX_WATER_LEVEL"}
                                    },
                                    {
                                        He7StructureConstants.HController.VARIATION_RATE, new[]
                                                                                              {"VARIATION_RATE"}
                                    }
                                };

            assotiations.AddMainTable("HControler", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Rain gauges take their name from a Name or an ID column, so tables that use either
        /// spelling have a candidate. The station comes from Station, and the position comes from
        /// plain X and Y columns, unlike manholes, which use X_COORD and Y_COORD.
        /// </summary>
        protected override void CreateRaingaugeRules()
        {
            var assotiations = new HeTableAssociations(He7StructureConstants.Raingauge.ELEMENT_NAME, Structure)
                                   {
                                       ContentType = 3
                                   };
            // Unlike the other builders, the rain gauge identifier accepts Name first and ID
            // second.
            var tableRule = new TableFieldAssociations(He7StructureConstants.Raingauge.ELEMENT_NAME, "Raingauge",
                                                       Structure)
                                {
                                    {
                                        He7StructureConstants.Raingauge.NAME, new[]
                                                                                  {"Name", "ID"}
                                    },
                                    {
                                        He7StructureConstants.Raingauge.STATION, new[]
                                                                                     {"Station"}
                                    },
                                    {
                                        He7StructureConstants.Raingauge.X, new[]
                                                                               {"X"}
                                    },
                                    {
                                        He7StructureConstants.Raingauge.Y, new[]
                                                                               {"Y"}
                                    }
                                };

            assotiations.AddMainTable("Raingauge", tableRule);

            AddAssociation(assotiations);
        }

        /// <summary>
        /// Override of the base factory method. Each call returns a new He7GdbImporter built from
        /// the inherited Structure and this factory, so the importer receives the rule set
        /// assembled in the constructor.
        /// </summary>
        protected override SmartImporter InstantiateImporter()
        {
            return new He7GdbImporter(Structure, this);
        }

        #endregion
    }
}
