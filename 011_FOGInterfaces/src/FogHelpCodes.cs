/*
 * Maps each dialog, tool and info window to a numeric help topic id, with Unknown as zero for
 * windows that have no help. Every id is explicit and the entries are listed in ascending order
 * with gaps between them, so a new entry needs a free number; reusing an id would give two names
 * one value and one topic. The enum is int-based, so ids well above the ones shown still fit.
 */
namespace FOG.Interfaces {
	public enum FogHelpCodes {
		//Special value used to indicate absence of valid help for a specific window
		Unknown = 0,

		/// <summary>
		/// The lowest assigned id: apart from Unknown, nothing uses a value from 1 to 1001.
		/// </summary>
		Welcome = 1002,

		LogonDialog = 1114,

		NewProjectDialog = 1118,

		OpenProjectDialog = 1122,

		EditProjectDialog = 1126,

		CopyProjectDialog = 1130,

		CutProjectDialog = 1134,

		DownloadProjectDialog = 1142,

		ExternalEditingDialog = 1146,

		OptimizeMapDialog = 1150,

		OptionsDialog = 1154,

		ToolbarImport = 1200,

		ImportWizard = 1204,

		NetImportDialog = 1208,

		NetExportDialog = 1212,

		ImportWizardFieldsDialog = 1222,

		CrosssectionDialog = 1254,

		NetworkStatisticsDialog = 1270,

		InfoPointDialog = 1276,

		// The form that changes the measurement status of levels.
		ChangeStatusDialog = 1284,

		CreatePipeDialog = 1340,

		SnapPipeToManhole = 1345,

		CreateMissingManholes = 1347,

		NetworkErrorCheckingDialog = 1350,

		ManualAssignmentDialog = 1404,

		AutomaticAssignmentDialog = 1408,

		/// <summary>
		/// Ids 1412 to 1420 are used without a gap, so no further entry fits between
		/// CatchmentCalculation and TopologyRuleDialog.
		/// </summary>
		CatchmentCalculation = 1412,

		FillCatchmentsDialog = 1413,

		HeDefineNewEstateAreas = 1414,

		HeDevideSiteAreasAtCatchmentBoundaries = 1415,

		TopologyErrorCheckingDialog = 1416,

		FindSiteAreasOverlappingWithCatchments = 1417,

		AssignedAreaSummaryForConnectionPointDialog = 1418,

		RemoveOrSplitInnerRings = 1419,

		TopologyRuleDialog = 1420,

		TopologyErrorDialog = 1424,

		MergeCatchmentDialog = 1464,

		SimulationDialog = 1500,

		ResultManagerDialog = 1533,

		ResultLayersDialog = 1536,

		ResultTimeSeriesViewer = 1539,

		SelectBelowAboveDialog = 1605,

		CompleteSelectionDialog = 1610,

		SelectionManagerDialog = 1615,

		SelectEndPipesAndManholesDialog = 1617,

		FindPipeManholeDialog = 1620,

		IntermediateIdentifyDialog = 1657,

		InfoPipe = 1660,

		InfoManhole = 1680,

		InfoCatchment = 1692,

		InfoPointFlowSource = 1706,

		InfoSiteArea = 1712,

		GroupEditingDialog = 1720,

		LongitudinalProfile = 1768,

		LongitudinalProfileOptionsDialog = 1780,

		LongitudinalProfileConvertToGraphics = 1808,

		SegmentAndGroundclassEditor = 2025,

		WaterlevelDependentStricklerValueDialog = 2030,

		HeRiskClass = 2132,

		SelectManholesWithinModelBoundary = 2180,

		HeExternalAreas = 2197,

		ParameterAbflussparameter = 2205,

		ParameterSettlementType = 2206,

		ParameterDefaultAbflussparameter = 2210,

		ParameterBodentyp = 2216,

		ParameterRegenschreiber = 2222,

		StormwaterTreatmentElement = 2223,

		ParameterRegenraster = 2225,

		ParameterEvaporation = 2230,

		ParameterRegenreihen = 2234,

		ParameterStrassen = 2254,

		ParameterStoffe = 2258,

		ParameterKostraDwd = 2260,

		ParameterZeitmuster = 2262,

		ParameterProfillisten = 2264,

		ParameterRegeln = 2274,

		HeStructure = 2277,

		DryWeatherCatchmentAssistant = 2335,

		GeometricRunoffConcentrationAssistant = 2340,

		ParameterExtran = 2354,

		ParameterHystem = 2362,

		ParameterZebev = 2370,

		/// <summary>
		/// 2510 and 2511 are adjacent, and 2516 to 2520 below form another run with no free number
		/// inside it.
		/// </summary>
		AnimationExportImages = 2510,

		AnimationMovieGeneration = 2511,

		RemoveBoundariesClosToBuildingsTool = 2516,

		ClipElevationDataToBoundary = 2517,

		DevideSiteAreasAt2DModelBoundary = 2518,

		SelectSiteAreasFor2DRunoffGeneration = 2519,

		AutomaticManholeToInletAssigner = 2520,

		ExportModelDefinition = 2530,

		LoadModel = 2555,

		ParametersExtran2DSimulation = 2558,

		ParametersGroundclass = 2560,

		ParameterModelGeneration = 2565,

		ParameterSegmentClass = 2570,

		FieldMapping = 2575,

		ShowSimulationResults = 2585,

		BatchRenaming = 2600,

		/// <summary>
		/// The info windows from here to InfoSanitaryCatchment are spaced 50 apart, from 2650 to
		/// 3150.
		/// </summary>
		InfoTerrainSection = 2650,

		InfoControlSection = 2700,

		InfoFloodingZone = 2750,

		InfoSpecialResolutionZone = 2800,

		InfoGroundClassArea = 2850,

		InfoBreakline = 2900,

		InfoBuildings2D = 2950,

		InfoModelBoundary = 3000,

		InfoStreetInlet = 3050,

		InfoMeasure = 3100,

		InfoSanitaryCatchment = 3150,

		FilterNetView = 3200,

		AssistantInflowLimitation = 3250,

		ClipToModelBoundary = 3350,

		/// <summary>
		/// Ids jump from 3350 to 6950 here; from this entry on they step by 50 or 100.
		/// </summary>
		Create2DRainseriesFileFromGalmevikData = 6950,

		CreateFloodRiskMap = 7050,

		AggregateBuildings = 7100,

		SimplifyPolygons = 7200,

		GenerateInlets = 7250,

		ModifyGalmevikRainRaster = 7300,

		AssignRaingauges = 7350,

		AssignBuildingsTo2DBuildings = 7400,

		VisualizeElevationConsistencyFor2DModel = 7450,

		TrenchTool = 7500,

		LoadResultsAsRaster = 7550,

		LoadControlSectionResults = 7600,

		Update2DModel = 7650,

		ClipGalmevikRaster = 7700,

		/// <summary>
		/// The highest id; the trailing comma lets a new entry follow without editing this line.
		/// </summary>
		CreateTableFormRainSeriesFile = 7750,
	}
}
