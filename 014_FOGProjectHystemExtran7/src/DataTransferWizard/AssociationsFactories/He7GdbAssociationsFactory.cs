/*
 * Builds the association rules a smart import uses to match source tables and columns to FOG
 * structure tables. The constructor sets a pre-validator and then runs one builder per element
 * kind. Each builder creates a TableAssociations with a content type, fills one
 * TableFieldAssociations per main table, and registers the result with AddAssociation.
 * InstantiateImporter passes the finished factory to an He7GdbImporter, so that importer works
 * only from the associations registered here.
 */
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.DataTransferWizard;
using System;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssociationsFactories
{
	/// <summary>
	/// Sealed, with all rule building private, so the set of associations is fixed once
	/// construction finishes.
	/// </summary>
	internal sealed class He7GdbAssociationsFactory : He7AssociationsFactory
	{
		/// <summary>
		/// The base constructor has set Structure before this body runs. The pre-validator and
		/// every rule builder read it.
		/// </summary>
		public He7GdbAssociationsFactory(IFogStructure structure)
			: base(structure)
		{
			this.PreValidator = new He7SmartImportPreValidator { Structure = this.Structure };
			this.CreateRules();
		}

		/// <summary>
		/// Each builder registers its association as soon as it is built, so this list is also the
		/// order in which associations are added. A builder that is not called here is never
		/// registered, so a new element kind needs both a method and a call in this list.
		/// </summary>
		private void CreateRules()
		{
			this.CreateManholeTableRules();
			this.CreatePipeTableRules();
			this.CreateBasinTableRules();
			this.CreateSoakawayTableRules();
			this.CreateOutletTableRules();
			this.CreateWeirTableRules();
			this.CreatePumpTableRules();
			this.CreateOrificeTableRules();
			this.CreateValveTableRules();
			this.CreateThrottleTableRules();
			this.CreateQControllerRules();
			this.CreateHControllerRules();
			this.CreateCatchmentTableRules();
			this.CreateConnectionPointTableRules();
			this.CreateBuildingsTableRules();
			this.CreateVirtualAreaTableRules();
			this.CreateRoadTableRules();
			this.CreateGreenTableRules();
			this.CreateWaterTableRules();
			this.CreatePointSourceTableRules();
			this.CreateSubcatchmentTableRules();
			this.CreateExternalAreaTableRules();
			this.CreateRaingaugeRules();
			this.CreateStormwaterTreatmentTableRules();
			this.CreateSanitaryCatchmentTableRules();
			this.CreateBoundaryTableRules();
			this.CreateBuilding2DTableRules();
			this.CreateBreaklineTableRules();
			this.CreateControlSectionTableRules();
			this.CreateMeasureTableRules();
			this.CreateInletTableRules();
			this.CreateGroundclassAreaRules();
			this.CreateSpecialResolutionZoneRules();
			this.CreateGroundclassTableRules();
			this.CreateSegmentclassTableRules();
		}

		/// <summary>
		/// Tagged AssignmentModel content. Only breaklines and control sections share this type.
		/// </summary>
		private void CreateConnectionPointTableRules()
		{
			var tableAssociation = new TableAssociations("ConnectionPoint", this.Structure)
			{
				ContentType = (short)FogContentType.AssignmentModel
			};
			var fieldRules = new TableFieldAssociations("ConnectionPoint", "ConnectionPoint", this.Structure);
			// Each Add call takes one name followed by one or more alternatives. Here
			// ConnectionPointID is listed with "Name" and "ID", the same pattern most identifier
			// fields below use.
			fieldRules.Add("ConnectionPointID", "Name", "ID");
			fieldRules.Add("Type", "TYPE");
			fieldRules.Add("TotalArea", "TOTAL_AREA");
			tableAssociation.AddMainTable("ConnectionPoint", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Subcatchments is the only association tagged Flow content.
		/// </summary>
		private void CreateSubcatchmentTableRules()
		{
			var tableAssociation =
				new TableAssociations("Subcatchments", this.Structure)
				{
					ContentType = (short)FogContentType.Flow
				};
			var fieldRules = new TableFieldAssociations("Subcatchments", "Subcatchments", this.Structure);
			fieldRules.Add("Name", "NAME", "ID");
			fieldRules.Add("Remark", "REMARK", "Remark");
			// Subcatchments are the only areas here that carry population and consumption fields.
			// They have no inlet field.
			fieldRules.Add("PopulationDensity", "POPULATION_DENSITY");
			fieldRules.Add("WaterConsumption", "WATER_CONSUMPTION");
			fieldRules.Add("AverageHourlyUsage", "AVG_HOURLY_USAGE");
			fieldRules.Add("InfiltrationWater", "INFILTRATION_WATER");
			tableAssociation.AddMainTable("Subcatchments", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "PointSource" differs from the table name "PointFlowSource". Both
		/// the field rules and AddMainTable use the table name.
		/// </summary>
		private void CreatePointSourceTableRules()
		{
			var tableAssociation =
				new TableAssociations("PointSource", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("PointSource", "PointFlowSource", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("XCoord", "X");
			fieldRules.Add("YCoord", "Y");
			// InletID accepts the code "INLET_ID" or the German label "Anschlussobjekt". Sanitary
			// catchments use the same pair.
			fieldRules.Add("InletID", "INLET_ID", "Anschlussobjekt");
			fieldRules.Add("Inflow", "CONSTANT_INFLOW");
			fieldRules.Add("AccountingPeriod", "ACCOUNTING_PERIOD");
			fieldRules.Add("AverageHourlyUse", "AVERAGE_HOURLY_USE");
			fieldRules.Add("Comments", "COMMENTS");
			fieldRules.Add("Deduction", "DEDUCTION");
			fieldRules.Add("Factor", "FACTOR");
			fieldRules.Add("FreshwaterConsumption", "FRESH_WATER_CONSUMPTION");
			fieldRules.Add("House Number", "HOUSE_NUMBER");
			fieldRules.Add("IndependentAssignment", "INDEPENDENT_ASSIGNMENT");
			fieldRules.Add("InfiltrationWater", "INFILTRATION_WATER");
			fieldRules.Add("InflowModel", "INFLOW_MODEL");
			fieldRules.Add("Persons", "PERSONS");
			fieldRules.Add("SewageType", "SEWAGE_TYPE");
			fieldRules.Add("Source", "SOURCE");
			fieldRules.Add("Street", "STREET");
			fieldRules.Add("TimePatternId", "TIME_PATTERN_ID");
			fieldRules.Add("WaterConsumption", "WATER_CONSUMPTION");
			tableAssociation.AddMainTable("PointFlowSource", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Water, green, road, building and virtual area rules use the same five field entries. A
		/// change to one list must be repeated in the others to keep them matching.
		/// </summary>
		private void CreateWaterTableRules()
		{
			var tableAssociation =
				new TableAssociations("Water", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Water", "Water", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			// StormInletID has four alternatives, mixing codes and German labels. Catchments use
			// the same four.
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			fieldRules.Add("SlopeClass", "Slope", "Neigung");
			fieldRules.Add("ParameterSetId", "PARAMETER", "Parameter_Set");
			tableAssociation.AddMainTable("Water", fieldRules);
			AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Same field list as water, under the Green table name.
		/// </summary>
		private void CreateGreenTableRules()
		{
			var tableAssociation =
				new TableAssociations("Green", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Green", "Green", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			fieldRules.Add("SlopeClass", "Slope", "Neigung");
			fieldRules.Add("ParameterSetId", "PARAMETER", "Parameter_Set");
			tableAssociation.AddMainTable("Green", fieldRules);
			AddAssociation(tableAssociation);
		}


		/// <summary>
		/// Same field list as water, under the Road table name.
		/// </summary>
		private void CreateRoadTableRules()
		{
			var tableAssociation =
				new TableAssociations("Road", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Road", "Road", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			fieldRules.Add("SlopeClass", "Slope", "Neigung");
			fieldRules.Add("ParameterSetId", "PARAMETER", "Parameter_Set");
			tableAssociation.AddMainTable("Road", fieldRules);
			AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Same field list as water, under the Building table name.
		/// </summary>
		private void CreateBuildingsTableRules()
		{
			var tableAssociation =
				new TableAssociations("Building", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Building", "Building", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			fieldRules.Add("SlopeClass", "Slope", "Neigung");
			fieldRules.Add("ParameterSetId", "PARAMETER", "Parameter_Set");
			tableAssociation.AddMainTable("Building", fieldRules);
			AddAssociation(tableAssociation);
		}

		private void CreateVirtualAreaTableRules()
		{
			var tableAssociation =
				new TableAssociations("VirtualArea", this.Structure)
				{
					ContentType = (short)(FogContentType.SurfaceRunoff | FogContentType.Treatment)
				};
			// The field rules name VirtualArea as their table, matching the main table added
			// below.
			var fieldRules = new TableFieldAssociations("VirtualArea", "VirtualArea", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			fieldRules.Add("SlopeClass", "Slope", "Neigung");
			fieldRules.Add("ParameterSetId", "PARAMETER", "Parameter_Set");
			tableAssociation.AddMainTable("VirtualArea", fieldRules);
			AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Pumps keep the control manhole under the single alternative "CM_ID". The type field
		/// accepts "TYPENO" or "Pumpentyp".
		/// </summary>
		private void CreatePumpTableRules()
		{
			var tableAssociation =
				new TableAssociations("Pump", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Pump", "Pump", this.Structure);
			fieldRules.Add("PumpID", "Name", "ID");
			fieldRules.Add("ControlManholeID", "CM_ID");
			fieldRules.Add("Type", "TYPENO", "Pumpentyp");
			tableAssociation.AddMainTable("Pump", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Basin and soakaway rules are identical apart from their table names.
		/// </summary>
		private void CreateBasinTableRules()
		{
			var tableAssociation =
				new TableAssociations("Basin", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Basin", "Basin", this.Structure);
			fieldRules.Add("BasinID", "Name", "ID");
			fieldRules.Add("StartWaterLevel", "START_WATERLEVEL");
			tableAssociation.AddMainTable("Basin", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		private void CreateSoakawayTableRules()
		{
			var tableAssociation =
				new TableAssociations("Soakaway", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Soakaway", "Soakaway", this.Structure);
			// Soakaways use the same BasinID and StartWaterLevel entries as basins.
			fieldRules.Add("BasinID", "Name", "ID");
			fieldRules.Add("StartWaterLevel", "START_WATERLEVEL");
			tableAssociation.AddMainTable("Soakaway", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Pipes are the only association tagged System content. One association holds two main
		/// tables, "Pipe" and "Haltung", and both are built from the same field list.
		/// </summary>
		private void CreatePipeTableRules()
		{
			var tableAssociation = new TableAssociations("Pipe", this.Structure)
			{
				ContentType = (short)FogContentType.System
			};

			AddPipeTableAssociation("Pipe", tableAssociation);
			AddPipeTableAssociation("Haltung", tableAssociation);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Builds a new TableFieldAssociations for each table. Its association name stays "Pipe"
		/// while its table name follows the argument. For example, "Haltung" yields ("Pipe",
		/// "Haltung") with the full pipe field list.
		/// </summary>
		private void AddPipeTableAssociation(string tableName, TableAssociations tableAssociations)
		{
			var fieldRules = new TableFieldAssociations("Pipe", tableName, this.Structure);
			AddPipeFieldRules(fieldRules);
			tableAssociations.AddMainTable(tableName, fieldRules);
		}

		/// <summary>
		/// This is the only place the pipe field list is written, so both main tables pick up any
		/// change made here.
		/// </summary>
		private void AddPipeFieldRules(TableFieldAssociations fieldRules)
		{
			fieldRules.Add("PipeID", "Name", "ID");
			// The endpoint manholes accept either codes or German labels; this is the same pattern
			// as the level fields below.
			fieldRules.Add("FromManholeID", "FM_ID", "Schacht oben");
			fieldRules.Add("ToManholeID", "TM_ID", "Schacht unten");
			fieldRules.Add("FromLevel", "F_PZ", "Sohle oben");
			fieldRules.Add("ToLevel", "T_PZ", "Sohle unten");
			fieldRules.Add("FromStatus", "F_PZ_STAT");
			fieldRules.Add("ToStatus", "T_PZ_STAT");
			fieldRules.Add("Length", "P_LENGTH", "Länge");
			fieldRules.Add("CrossSectionType", "CSEC_TYPE", "Profiltyp");
			fieldRules.Add("SpecialCrossSectionId", "SONDERPRFILBEZEUCHNUNG", "Sonderprofilbezeichnung");
			fieldRules.Add("Diameter", "P_HEIGHT", "Profilhöhe");
			fieldRules.Add("Material", "MATNo");
			fieldRules.Add("Type", "P_TYPE");
			fieldRules.Add("Remark", "REM", "Bemerkung");
			fieldRules.Add("Slope", "P_SLOPE", "Gefaelle");
			fieldRules.Add("Width", "P_WIDTH", "Profilbreite");
			fieldRules.Add("RoughnessType", "P_ROUGH_TYPE", "Einheit Rauhigkeit");
			// Roughness has only the code "P_ROUGH", while RoughnessType also accepts a German
			// label.
			fieldRules.Add("Roughness", "P_ROUGH");
			fieldRules.Add("Street", "STRASSE");
			fieldRules.Add("CrossSectionSlopeLeft", "NIEGUNGLINKS");
			fieldRules.Add("CrossSectionSlopeRight", "NIEGUNGRECHTS");
			fieldRules.Add("StructureType", "STRUCTURE_TYPE");
		}

		/// <summary>
		/// Manholes are tagged FlowElement, like every structure from pumps to outlets.
		/// </summary>
		private void CreateManholeTableRules()
		{
			var tableAssociation = new TableAssociations("Manhole", this.Structure)
			{
				ContentType = (short) FogContentType.FlowElement
			};
			var fieldRules = new TableFieldAssociations("Manhole", "Manhole", this.Structure);
			fieldRules.Add("ManholeID", "Name", "ID");
			fieldRules.Add("XCoord", "X_COORD");
			fieldRules.Add("YCoord", "Y_COORD");
			// "Geländehöhe" is listed for both SurfaceLevel and TopLevel. SurfaceLevel has no
			// other alternative.
			fieldRules.Add("SurfaceLevel", "Geländehöhe");
			fieldRules.Add("TopLevel", "M_TOP", "Geländehöhe");
			fieldRules.Add("TopStatus", "M_TOP_S");
			fieldRules.Add("BottomLevel", "M_BOT_Z", "Sohlhöhe");
			fieldRules.Add("BottomStatus", "M_BOT_S");
			fieldRules.Add("Remark", "M_REM", "Bemerkung");
			fieldRules.Add("Storage", "M_STORAGE");
			fieldRules.Add("Outlet", "M_OUTLET");
			fieldRules.Add("Diameter", "M_DIAM", "Schachtdurchmesser");
			fieldRules.Add("PressureTight", "PRESS_TIGHT", "Druckdichter Deckel");
			fieldRules.Add("NetworkType", "SEWERTYPE");
			tableAssociation.AddMainTable("Manhole", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Weir rules give the coefficient three alternatives: a code and two German labels.
		/// </summary>
		private void CreateWeirTableRules()
		{
			var tableAssociation =
				new TableAssociations("Weir", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Weir", "Weir", this.Structure);
			fieldRules.Add("WeirID", "Name", "ID");
			fieldRules.Add("CrestLevel", "CR_LEV", "Schwellenhöhe");
			fieldRules.Add("Width", "WIDTH", "Schwellenlänge");
			fieldRules.Add("OpeningHeight", "OPENING_HEIGHT", "Oeffnungsweite");
			// The valve's LossCoefficient uses the same two German labels after its own code.
			fieldRules.Add("Coefficient", "DISCH_COEFF", "Verlustbeiwert", "Überfallbeiwert");
			fieldRules.Add("Type", "TYPE", "Wehrtyp");
			tableAssociation.AddMainTable("Weir", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		private void CreateOrificeTableRules()
		{
			var tableAssociation =
				new TableAssociations("Orifice", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			// CrossSectionHeight lists the label both with "oe" and with "ö", so either spelling
			// is covered.
			var fieldRules = new TableFieldAssociations("Orifice", "Orifice", this.Structure);
			fieldRules.Add("OrificeID", "Name", "ID");
			fieldRules.Add("Type", "ORIFICE_TYPE", "Auslasstyp");
			fieldRules.Add("CrossSectionHeight", "CROSS_SECTION_HEIGHT", "Profilhoehe", "Profilhöhe");
			fieldRules.Add("CrossSectionWidth", "CROSS_SECTION_WIDTH", "Profilbreite");
			fieldRules.Add("CrossSectionType", "CROSS_SECTION_TYPE", "Profiltyp");
			fieldRules.Add("Coefficient", "LOSS_COEFF", "Auslaßbeiwert");
			fieldRules.Add("BottomLine", "BOTTOM_LINE", "Unterkante");
			tableAssociation.AddMainTable("Orifice", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "Valve" differs from the table name "Schieber". Apart from the
		/// identifier and coefficient, each valve field has one German alternative.
		/// </summary>
		private void CreateValveTableRules()
		{
			var tableAssociation =
				new TableAssociations("Valve", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Valve", "Schieber", this.Structure);
			fieldRules.Add("ValveID", "Name", "ID");
			fieldRules.Add("LossCoefficient", "GATE_COEFF", "Verlustbeiwert", "Überfallbeiwert");
			fieldRules.Add("GateLength", "Breite");
			fieldRules.Add("MaxLevel", "Hubhoehe");
			fieldRules.Add("OperationVelocity", "Verfahrgeschwindigkeit");
			fieldRules.Add("ProfileType", "Profiltyp");
			fieldRules.Add("StartLevel", "Schieberanfangsstellung");
			tableAssociation.AddMainTable("Schieber", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "Throttle" differs from the table name "Drossel".
		/// </summary>
		private void CreateThrottleTableRules()
		{
			var tableAssociation =
				new TableAssociations("Throttle", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Throttle", "Drossel", this.Structure);
			// Unlike most identifier fields, ThrottleID lists only "Name" and not "ID".
			fieldRules.Add("ThrottleID", "Name");
			fieldRules.Add("Type", "Typ");
			fieldRules.Add("BottomLine", "Sohlabstand");
			fieldRules.Add("Exponent", "Exponent");
			fieldRules.Add("Coefficient", "Koeffizient");
			fieldRules.Add("NoReturnFlow", "Ruckschlagklappe");
			fieldRules.Add("RetentionWaterLevel", "Einstauhohe");
			tableAssociation.AddMainTable("Drossel", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The same field rule instance is registered under two main tables, "Einzugsgebiet" and
		/// "Catchment". Pipes instead build one instance per table. This instance carries the table
		/// name "Einzugsgebiet".
		/// </summary>
		private void CreateCatchmentTableRules()
		{
			var tableAssociation =
				new TableAssociations("Catchment", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Catchment", "Einzugsgebiet", this.Structure);
			fieldRules.Add("CatchmentID", "Name", "ID");
			fieldRules.Add("StormInletID", "STORM_INLET_ID",
				"INLET_ID", "Anschlussobjekt", "RegenAnschlussobjekt");
			// Catchments carry only the identifier, inlet and no-runoff entries, without the slope
			// and parameter entries of the area tables.
			fieldRules.Add("NoRunoff", "NO_RUNOFF");
			tableAssociation.AddMainTable("Einzugsgebiet", fieldRules);
			tableAssociation.AddMainTable("Catchment", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Sanitary catchments are tagged SurfaceRunoff, like storm-side areas, and map only the
		/// identifier and inlet.
		/// </summary>
		private void CreateSanitaryCatchmentTableRules()
		{
			var tableAssociation =
				new TableAssociations("SanitaryCatchment", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("SanitaryCatchment", "SanitaryCatchment", this.Structure);
			fieldRules.Add("SanitaryCatchmentID", "Name", "ID");
			fieldRules.Add("InletID", "INLET_ID", "Anschlussobjekt");
			tableAssociation.AddMainTable("TSanitaryCatchment", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "ExternalAreas" differs from the table name "ExternalArea".
		/// </summary>
		private void CreateExternalAreaTableRules()
		{
			var tableAssociation =
				new TableAssociations("ExternalAreas", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("ExternalAreas", "ExternalArea", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			// ManholeId keeps the same name on both sides, with no code or label alternative.
			fieldRules.Add("ManholeId", "ManholeId");
			fieldRules.Add("BaseDischargeRate", "BASIC_DISCHARGE_RATE");
			fieldRules.Add("CalculationMethod", "CALCULATION_METHOD");
			fieldRules.Add("Comments", "COMMENTS");
			fieldRules.Add("FromHeight", "FROM_HEIGHT");
			fieldRules.Add("ToHeight", "TO_HEIGHT");
			fieldRules.Add("TimePatternId", "TIME_PATTERN_ID");
			fieldRules.Add("Length", "LENGTH");
			fieldRules.Add("RaingaugeId", "RAINGAUGE_ID");
			tableAssociation.AddMainTable("ExternalArea", fieldRules);
			AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The Q and H controller rules share the VariationRate entry. They differ only in MaxFlow
		/// versus MaxWaterLevel.
		/// </summary>
		private void CreateQControllerRules()
		{
			var tableAssociation =
				new TableAssociations("QController", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("QController", "QControler", this.Structure);
			fieldRules.Add("QControllerID", "Name", "ID");
			fieldRules.Add("MaxFlow", "MAX_FLOW");
			fieldRules.Add("VariationRate", "VARIATION_RATE");
			tableAssociation.AddMainTable("QControler", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Tagged FlowElement, like the Q controller.
		/// </summary>
		private void CreateHControllerRules()
		{
			var tableAssociation =
				new TableAssociations("HController", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			// The source table name passed here is the same one used for the main table below.
			var fieldRules = new TableFieldAssociations("HController", "HControler", this.Structure);
			fieldRules.Add("HControllerID", "Name", "ID");
			fieldRules.Add("MaxWaterLevel", "MAX_WATER_LEVEL");
			fieldRules.Add("VariationRate", "VARIATION_RATE");
			tableAssociation.AddMainTable("HControler", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Rain gauges keep X and Y under the same names. Manholes use X_COORD and Y_COORD instead.
		/// </summary>
		private void CreateRaingaugeRules()
		{
			var tableAssociation =
				new TableAssociations("Raingauge", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Raingauge", "Raingauge", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			fieldRules.Add("Station", "Station");
			fieldRules.Add("X", "X");
			fieldRules.Add("Y", "Y");
			fieldRules.Add("Remark", "REMARK", "Remark");
			tableAssociation.AddMainTable("Raingauge", fieldRules);
			AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Outlets are tagged FlowElement. Their Type field accepts three alternatives, two of them
		/// German labels.
		/// </summary>
		private void CreateOutletTableRules()
		{
			var tableAssociation =
				new TableAssociations("Outlet", this.Structure)
				{
					ContentType = (short)FogContentType.FlowElement
				};
			var fieldRules = new TableFieldAssociations("Outlet", "Outlet", this.Structure);
			fieldRules.Add("OutletID", "Name", "ID");
			fieldRules.Add("OneWay", "ONEWAY");
			fieldRules.Add("Type", "TYPE", "Auslasstyp", "Außenwasserstandskennziffer");
			fieldRules.Add("WaterLevel", "WATERLEVEL", "Außenwasserstand");
			fieldRules.Add("WaterCurve", "WATERCURVE");
			tableAssociation.AddMainTable("Outlet", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Stormwater treatment is tagged Treatment, like inlets, and maps only its identifier.
		/// </summary>
		private void CreateStormwaterTreatmentTableRules()
		{
			var tableAssociation =
				new TableAssociations("StormwaterTreatment", this.Structure)
				{
					ContentType = (short)FogContentType.Treatment
				};
			var fieldRules = new TableFieldAssociations("StormwaterTreatment",
				"StormwaterTreatment", this.Structure);
			fieldRules.Add("StormwaterTreatmentID", "Name", "ID");
			tableAssociation.AddMainTable("StormwaterTreatment", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Boundaries are the first of several tables, through measures, that map nothing but an
		/// identifier from "Name" or "ID".
		/// </summary>
		private void CreateBoundaryTableRules()
		{
			var tableAssociation =
				new TableAssociations("Boundaries", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Boundaries", "Boundary", this.Structure);
			fieldRules.Add("BoundaryID", "Name", "ID");
			tableAssociation.AddMainTable("Boundary", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "Buildings" differs from the table name "Building2D". Building
		/// footprints are already registered separately under "Building".
		/// </summary>
		private void CreateBuilding2DTableRules()
		{
			var tableAssociation =
				new TableAssociations("Buildings", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Buildings", "Building2D", this.Structure);
			fieldRules.Add("BoundaryID", "Name", "ID");
			tableAssociation.AddMainTable("Building2D", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Breaklines are tagged AssignmentModel, as are control sections.
		/// </summary>
		private void CreateBreaklineTableRules()
		{
			var tableAssociation =
				new TableAssociations("Breaklines", this.Structure)
				{
					ContentType = (short)FogContentType.AssignmentModel
				};
			var fieldRules = new TableFieldAssociations("Breaklines", "Breakline", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			tableAssociation.AddMainTable("Breakline", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		private void CreateControlSectionTableRules()
		{
			var tableAssociation =
				new TableAssociations("ControlSections", this.Structure)
				{
					ContentType = (short)FogContentType.AssignmentModel
				};
			var fieldRules = new TableFieldAssociations("ControlSections", "ControlSection", this.Structure);
			fieldRules.Add("ControlSectionID", "Name", "ID");
			tableAssociation.AddMainTable("ControlSection", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Measures are tagged SurfaceRunoff and map only their identifier.
		/// </summary>
		private void CreateMeasureTableRules()
		{
			var tableAssociation =
				new TableAssociations("Measures", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("Measures", "Measure", this.Structure);
			fieldRules.Add("MeasureID", "Name", "ID");
			tableAssociation.AddMainTable("Measure", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "GroundtypeAreas" differs from the table name "GroundclassArea".
		/// </summary>
		private void CreateGroundclassAreaRules()
		{
			var tableAssociation =
				new TableAssociations("GroundtypeAreas", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("GroundtypeAreas", "GroundclassArea", this.Structure);
			fieldRules.Add("Name", "Name", "ID");
			tableAssociation.AddMainTable("GroundclassArea", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Special resolution zones map only ResZoneID from "Name" or "ID".
		/// </summary>
		private void CreateSpecialResolutionZoneRules()
		{
			var tableAssociation =
				new TableAssociations("SpecialResolutionZones", this.Structure)
				{
					ContentType = (short)FogContentType.SurfaceRunoff
				};
			var fieldRules = new TableFieldAssociations("SpecialResolutionZones", "SpecialResolutionZone", this.Structure);
			fieldRules.Add("ResZoneID", "Name", "ID");
			tableAssociation.AddMainTable("SpecialResolutionZone", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Inlets are tagged Treatment and map only their identifier.
		/// </summary>
		private void CreateInletTableRules()
		{
			var tableAssociation =
				new TableAssociations("Inlets", this.Structure)
				{
					ContentType = (short)FogContentType.Treatment
				};
			var fieldRules = new TableFieldAssociations("Inlets", "Inlet", this.Structure);
			fieldRules.Add("InletID", "Name", "ID");
			tableAssociation.AddMainTable("Inlet", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// Ground classes and segment classes are the only associations tagged Parameter. Both map
		/// an "ID" field from "Name" or "ID".
		/// </summary>
		private void CreateGroundclassTableRules()
		{
			var tableAssociation =
				new TableAssociations("Groundtypes", this.Structure)
				{
					ContentType = (short)FogContentType.Parameter
				};
			var fieldRules = new TableFieldAssociations("Groundtypes", "Groundclass", this.Structure);
			fieldRules.Add("ID", "Name", "ID");
			tableAssociation.AddMainTable("Groundclass", fieldRules);
			this.AddAssociation(tableAssociation);
		}

		/// <summary>
		/// The association name "SegmentClass" differs in case from the table name "Segmentclass".
		/// AddMainTable and the field rules both use the lower-case form.
		/// </summary>
		private void CreateSegmentclassTableRules()
		{
			var tableAssociation =
				new TableAssociations("SegmentClass", this.Structure)
				{
					ContentType = (short)FogContentType.Parameter
				};
			var fieldRules = new TableFieldAssociations("SegmentClass", "Segmentclass", this.Structure);
			fieldRules.Add("ID", "Name", "ID");
			tableAssociation.AddMainTable("Segmentclass", fieldRules);
			this.AddAssociation(tableAssociation);
		}

        /// <summary>
        /// Passes this factory to the importer, so the importer uses every association registered
        /// during construction.
        /// </summary>
        protected override SmartImporter InstantiateImporter()
        {
            return new He7GdbImporter(Structure, this);
        }
    }
}
