/*
 * Builds the rules that map MDB source tables and columns onto structure elements and fields. For
 * each element type it creates a HeTableAssociations with a content type and a main source table,
 * fills a TableFieldAssociations pairing structure fields with source column names, and stores the
 * result in m_tableAssotiations under the element name. The constructor runs every rule builder
 * once, after the base constructor has set Structure. InstantiateImporter then passes this factory
 * to a He7MdbImporter, so the importer receives these rules. Some fields are not paired by name
 * but go through a FieldDataConverter, which applies a factor or a code lookup.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal sealed class He7MdbAssociationsFactory : HeMdbAssociationsFactory
    {
        public He7MdbAssociationsFactory(IFogStructure structure)
            : base(structure)
        {
            // Runs inside the constructor so the rule table is filled before the factory can be
            // handed out. The overridden builders run on this instance, and Structure is usable
            // because the base constructor has already finished.
            CreateRules();
        }

        /// <summary>
        /// Registers one rule set per element type. CreateValveTableRules is private in this sealed
        /// class rather than an override, so this call is the only place it runs.
        /// </summary>
        private void CreateRules()
        {
            CreatePipeTableRules();
            CreateManholeTableRules();
            CreateWeirTableRules();
            CreatePumpTableRules();
            CreateSubcatchmentTableRules();
            CreateOrificeTableRules();
            CreateValveTableRules();
            CreateBasinTableRules();
            CreateOutletTableRules();
            CreateConnectionPointTableRules();
        }

        protected override void CreateConnectionPointTableRules()
        {
            // Connection points read the same "Haltung" source table that CreatePipeTableRules
            // maps for pipes, with "Name" supplying the connection point ID.
            HeTableAssociations assotiations = new HeTableAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.ConnectionPoints.MAIN_ID_PROFILE;
            TableFieldAssociations connectPointsAssociations = new TableFieldAssociations(StructureConstants.ConnectionPoints.ELEMENT_NAME, "Haltung", Structure);

            connectPointsAssociations.Add(StructureConstants.ConnectionPoints.CONNECTION_POINT_ID, "Name");

            // Add with only a structure field returns a converter instead of a direct column
            // pairing. AddField then attaches the source column and passes 0.0001 (1/10000) as its
            // factor.
            FieldDataConverter converter = connectPointsAssociations.Add(He7StructureConstants.ConnectionPoints.TOTAL_AREA);
            converter.AddField("FlaecheGesamt", 1.0 / 10000);

            // Impervious area uses the same 0.0001 factor as total area, so both values end up in
            // the same unit.
            converter = connectPointsAssociations.Add(He7StructureConstants.ConnectionPoints.BUILDING_AREA);
            converter.AddField("FlaecheUndurchlaessig", 1.0 / 10000);

            assotiations.AddMainTable("Haltung", connectPointsAssociations);

            m_tableAssotiations.Add(StructureConstants.ConnectionPoints.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Most pipe columns of "Haltung" are paired one to one: identifiers, upper and lower
        /// manhole references, invert levels, length, profile type and name, roughness and
        /// cross-section area. Dimensions and pipe type go through converters below.
        /// </summary>
        protected override void CreatePipeTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(StructureConstants.Pipes.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pipes.MAIN_ID_PROFILE;
            TableFieldAssociations pipesAssotiations = new TableFieldAssociations(StructureConstants.Pipes.ELEMENT_NAME, "Haltung", Structure);

            pipesAssotiations.Add(StructureConstants.Pipes.PIPE_ID, "Name");
            pipesAssotiations.Add(StructureConstants.Pipes.FROM_MANHOLE_ID, "Schacht oben");
            pipesAssotiations.Add(StructureConstants.Pipes.TO_MANHOLE_ID, "Schacht unten");
            pipesAssotiations.Add(StructureConstants.Pipes.FROM_LEVEL, "Sohle oben");
            pipesAssotiations.Add(StructureConstants.Pipes.TO_LEVEL, "Sohle unten");
            pipesAssotiations.Add(StructureConstants.Pipes.LENGTH, "Länge");
            pipesAssotiations.Add(He7StructureConstants.Pipes.CROSS_SECTION_TYPE, "Profiltyp");
            pipesAssotiations.Add(He7StructureConstants.Pipes.SPECIAL_CROSS_SECTION_ID, "Sonderprofilbezeichnung");
            pipesAssotiations.Add(He7StructureConstants.Pipes.ROUGHNESS, "Rauhigkeitsbeiwert");

            pipesAssotiations.Add(He7StructureConstants.Pipes.CROSS_SECTION_AREA, "Querschnittsfläche");
            
            // This overload passes two source names, "REM" and "Bemerkung", for the remark field.
            // The manhole remark uses the same form with "M_REM".
            pipesAssotiations.Add(He7StructureConstants.Pipes.REMARK, "REM", "Bemerkung");

            // Profile height and width both get a 0.001 factor, separate from the 0.0001 factor
            // used for connection point areas.
            FieldDataConverter converter = pipesAssotiations.Add(StructureConstants.Pipes.DIAMETER);
            converter.AddField("Profilhöhe", 0.001);
            converter = pipesAssotiations.Add(He7StructureConstants.Pipes.WIDTH);
            converter.AddField("Profilbreite", 0.001);
            // Pipe type comes from the "Kanalart" code text through a dictionary. "KM" maps to
            // COMBINED, "KR" to RAIN and "KS" to STORMWATER, so the field receives the short
            // constant rather than the code.
            converter = pipesAssotiations.Add(StructureConstants.Pipes.TYPE);
            converter.AddField("Kanalart",
                new Dictionary<string, short>() { { "KM", StructureConstants.Pipes.Types.COMBINED }, { "KR", StructureConstants.Pipes.Types.RAIN }, { "KS", StructureConstants.Pipes.Types.STORMWATER } });

            pipesAssotiations.Add(He7StructureConstants.Pipes.ROUGHNESS_TYPE, "Einheit Rauhigkeit");

            assotiations.AddMainTable("Haltung", pipesAssotiations);

            m_tableAssotiations.Add(StructureConstants.Pipes.ELEMENT_NAME, assotiations);
        }

        protected override void CreateManholeTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(StructureConstants.Manholes.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Manholes.MAIN_ID_PROFILE;
            // X and Y are registered with IgnoreEmptyValue at the table level, in addition to
            // their column pairings below. No other manhole field gets this option.
            assotiations.AddSpecialValue(StructureConstants.Manholes.X_COORD, new OptionsField(SpecialFieldOptions.IgnoreEmptyValue));
            assotiations.AddSpecialValue(StructureConstants.Manholes.Y_COORD, new OptionsField(SpecialFieldOptions.IgnoreEmptyValue));

            TableFieldAssociations manholesAssotiations = new TableFieldAssociations(StructureConstants.Manholes.ELEMENT_NAME, "Schacht", Structure);

            manholesAssotiations.Add(StructureConstants.Manholes.MANHOLE_ID, "Name");
            manholesAssotiations.Add(StructureConstants.Manholes.X_COORD, "X");
            manholesAssotiations.Add(StructureConstants.Manholes.Y_COORD, "Y");
            manholesAssotiations.Add(StructureConstants.Manholes.TOP_LEVEL, "Geländehöhe");
            manholesAssotiations.Add(He7StructureConstants.Manholes.PRESSURE_TIGHT, "Druckdichter Deckel");
            manholesAssotiations.Add(StructureConstants.Manholes.BOTTOM_LEVEL, "Sohlhöhe");
            manholesAssotiations.Add(He7StructureConstants.Manholes.REMARK, "M_REM", "Bemerkung");
            manholesAssotiations.Add(StructureConstants.Manholes.DIAMETER, "Schachtdurchmesser");

            assotiations.AddMainTable("Schacht", manholesAssotiations);

            m_tableAssotiations.Add(StructureConstants.Manholes.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Pumps carry upper, lower and control manhole references. The type field lists both "Typ"
        /// and "Pumpentyp" as source names.
        /// </summary>
        protected override void CreatePumpTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(StructureConstants.Pumps.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pumps.MAIN_ID_PROFILE;
            TableFieldAssociations pumpsAssotiations = new TableFieldAssociations(StructureConstants.Pumps.ELEMENT_NAME, "Pumpe", Structure);

            pumpsAssotiations.Add(StructureConstants.Pumps.PUMP_ID, "Name");
            pumpsAssotiations.Add(He7StructureConstants.Pumps.FROM_MANHOLE_ID, "Schacht oben");
            pumpsAssotiations.Add(He7StructureConstants.Pumps.TO_MANHOLE_ID, "Schacht unten");
            pumpsAssotiations.Add(He7StructureConstants.Pumps.CONTROL_MANHOLE_ID, "Steuerschacht");
            pumpsAssotiations.Add(He7StructureConstants.Pumps.TYPE, "Typ", "Pumpentyp");

            assotiations.AddMainTable("Pumpe", pumpsAssotiations);

            m_tableAssotiations.Add(StructureConstants.Pumps.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Basins come from "Speicherschacht", with only ID and start water level mapped. The
        /// content type is the pumps' main ID profile constant, the same one set for weirs,
        /// orifices and valves.
        /// </summary>
        protected override void CreateBasinTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(He7StructureConstants.Basins.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pumps.MAIN_ID_PROFILE;
            TableFieldAssociations pumpsAssotiations = new TableFieldAssociations(He7StructureConstants.Basins.ELEMENT_NAME, "Speicherschacht", Structure);

            pumpsAssotiations.Add(He7StructureConstants.Basins.BASIN_ID, "Name");
            pumpsAssotiations.Add(He7StructureConstants.Basins.START_WATER_LEVEL, "Anfangswasserstand");

            assotiations.AddMainTable("Speicherschacht", pumpsAssotiations);

            m_tableAssotiations.Add(He7StructureConstants.Basins.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Weir columns of "Wehr", including crest level, opening width, crest length and discharge
        /// coefficient, are paired directly, with no converters.
        /// </summary>
        protected override void CreateWeirTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(He7StructureConstants.Weirs.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pumps.MAIN_ID_PROFILE;
            TableFieldAssociations weirsAssotiations = new TableFieldAssociations(He7StructureConstants.Weirs.ELEMENT_NAME, "Wehr", Structure);

            weirsAssotiations.Add(He7StructureConstants.Weirs.WEIR_ID, "Name");
            weirsAssotiations.Add(He7StructureConstants.Weirs.FROM_MANHOLE_ID, "Schacht oben");
            weirsAssotiations.Add(He7StructureConstants.Weirs.TO_MANHOLE_ID, "Schacht unten");
            weirsAssotiations.Add(He7StructureConstants.Weirs.TYPE, "Wehrtyp");
            weirsAssotiations.Add(He7StructureConstants.Weirs.OPENING_HEIGHT, "Oeffnungsweite");
            weirsAssotiations.Add(He7StructureConstants.Weirs.CREST_LEVEL, "Schwellenhöhe");
            weirsAssotiations.Add(He7StructureConstants.Weirs.WIDTH, "Schwellenlänge");
            weirsAssotiations.Add(He7StructureConstants.Weirs.COEFF, "Überfallbeiwert");

            assotiations.AddMainTable("Wehr", weirsAssotiations);

            m_tableAssotiations.Add(He7StructureConstants.Weirs.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Orifice type and bottom line each list an upper-case name followed by a German column
        /// name ("Auslasstyp", "Unterkante"). The other fields name a single column.
        /// </summary>
        protected override void CreateOrificeTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(He7StructureConstants.Orifices.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pumps.MAIN_ID_PROFILE;
            TableFieldAssociations orificesAssotiations = new TableFieldAssociations(He7StructureConstants.Orifices.ELEMENT_NAME, "GrundSeitenauslaß", Structure);

            orificesAssotiations.Add(He7StructureConstants.Orifices.ORIFICE_ID, "Name");
            orificesAssotiations.Add(He7StructureConstants.Orifices.FROM_MANHOLE_ID, "Schacht oben");
            orificesAssotiations.Add(He7StructureConstants.Orifices.TO_MANHOLE_ID, "Schacht unten");
            orificesAssotiations.Add(He7StructureConstants.Orifices.TYPE, "ORIFICE_TYPE", "Auslasstyp");
            orificesAssotiations.Add(He7StructureConstants.Orifices.CROSS_SECTION_HEIGHT, "Profilhoehe");
            orificesAssotiations.Add(He7StructureConstants.Orifices.CROSS_SECTION_WIDTH, "Profilbreite");
            orificesAssotiations.Add(He7StructureConstants.Orifices.CROSS_SECTION_TYPE, "Profiltyp");
            orificesAssotiations.Add(He7StructureConstants.Orifices.COEFF, "Auslaßbeiwert");
            orificesAssotiations.Add(He7StructureConstants.Orifices.BOTTOM_LINE, "BOTTOM_LINE", "Unterkante");

            assotiations.AddMainTable("GrundSeitenauslaß", orificesAssotiations);

            m_tableAssotiations.Add(He7StructureConstants.Orifices.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Valve manhole references and the loss coefficient list several source names, including
        /// spellings with and without a space, such as "Schachtoben" and "Schacht oben".
        /// </summary>
        private void CreateValveTableRules()
        {
            HeTableAssociations assotiations = new HeTableAssociations(He7StructureConstants.Valves.ELEMENT_NAME, Structure);
            assotiations.ContentType = StructureConstants.Pumps.MAIN_ID_PROFILE;
            TableFieldAssociations valvesAssotiations = new TableFieldAssociations(He7StructureConstants.Valves.ELEMENT_NAME, "Schieber", Structure);

            valvesAssotiations.Add(He7StructureConstants.Valves.VALVE_ID, "Name");
            valvesAssotiations.Add(He7StructureConstants.Valves.FROM_MANHOLE_ID, "FM_ID", "Schachtoben", "Schacht oben");
            valvesAssotiations.Add(He7StructureConstants.Valves.TO_MANHOLE_ID, "TM_ID", "Schachtunten", "Schacht unten");
            valvesAssotiations.Add(He7StructureConstants.Valves.LOSS_COEFF, "GATE_COEFF", "Verlustbeiwert", "Überfallbeiwert");
            valvesAssotiations.Add(He7StructureConstants.Valves.GATE_LENGTH, "Breite");
            valvesAssotiations.Add(He7StructureConstants.Valves.MAX_LEVEL, "Hubhoehe");
            valvesAssotiations.Add(He7StructureConstants.Valves.OPERATION_VELOCITY, "Verfahrgeschwindigkeit");
            valvesAssotiations.Add(He7StructureConstants.Valves.PLANNING_STATE, "Planungsstatus");
            valvesAssotiations.Add(He7StructureConstants.Valves.PROFILE_TYPE, "Profiltyp");
            valvesAssotiations.Add(He7StructureConstants.Valves.START_LEVEL, "Schieberanfangsstellung");

            assotiations.AddMainTable("Schieber", valvesAssotiations);

            m_tableAssotiations.Add(He7StructureConstants.Valves.ELEMENT_NAME, assotiations);
        }

        /// <summary>
        /// Passes this factory to the new importer as its IAssociationsFactory, so the importer
        /// gets the rules built in the constructor.
        /// </summary>
        protected override SmartImporter InstantiateImporter()
        {
            return new He7MdbImporter(Structure, this);
        }
    }
}
