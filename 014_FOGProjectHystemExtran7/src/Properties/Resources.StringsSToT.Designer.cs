namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string SELECTABLE_LAYER_GROUP_MANHOLE {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_MANHOLE", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_PIPE {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_PIPE", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_PIPE_AND_MANHOLE {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_PIPE_AND_MANHOLE", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_STRUCTURE {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_STRUCTURE", resourceCulture);
            }
        }
        
        public static string SELECTED_LAYER_CONTAINS_SELF_INTERSECTIONS {
            get {
                return ResourceManager.GetString("SELECTED_LAYER_CONTAINS_SELF_INTERSECTIONS", resourceCulture);
            }
        }
        
        public static string SELECTION_MODE_ADD {
            get {
                return ResourceManager.GetString("SELECTION_MODE_ADD", resourceCulture);
            }
        }
        
        public static string SELECTION_MODE_AND {
            get {
                return ResourceManager.GetString("SELECTION_MODE_AND", resourceCulture);
            }
        }
        
        public static string SELECTION_MODE_NEW {
            get {
                return ResourceManager.GetString("SELECTION_MODE_NEW", resourceCulture);
            }
        }
        
        public static string SELECTION_MODE_SUBTRACT {
            get {
                return ResourceManager.GetString("SELECTION_MODE_SUBTRACT", resourceCulture);
            }
        }
        
        public static string SEQUENCE_FOR_VIDEO_MUST_CONTAIN_AT_LEAST_TWO_IMAGES {
            get {
                return ResourceManager.GetString("SEQUENCE_FOR_VIDEO_MUST_CONTAIN_AT_LEAST_TWO_IMAGES", resourceCulture);
            }
        }
        
        public static string SETTINGS_2D_SIMULATION {
            get {
                return ResourceManager.GetString("SETTINGS_2D_SIMULATION", resourceCulture);
            }
        }
        
        public static string SETTINGS_AREAS {
            get {
                return ResourceManager.GetString("SETTINGS_AREAS", resourceCulture);
            }
        }
        
        public static string SETTINGS_CONTENT {
            get {
                return ResourceManager.GetString("SETTINGS_CONTENT", resourceCulture);
            }
        }
        
        public static string SETTINGS_FORMAT {
            get {
                return ResourceManager.GetString("SETTINGS_FORMAT", resourceCulture);
            }
        }
        
        public static string SETTINGS_GENERAL {
            get {
                return ResourceManager.GetString("SETTINGS_GENERAL", resourceCulture);
            }
        }
        
        public static string SETTINGS_INFLOW_LIMITATION {
            get {
                return ResourceManager.GetString("SETTINGS_INFLOW_LIMITATION", resourceCulture);
            }
        }
        
        public static string SETTINGS_INPUT {
            get {
                return ResourceManager.GetString("SETTINGS_INPUT", resourceCulture);
            }
        }
        
        public static string SETTINGS_LABELS {
            get {
                return ResourceManager.GetString("SETTINGS_LABELS", resourceCulture);
            }
        }
        
        public static string SETTINGS_LAYERS {
            get {
                return ResourceManager.GetString("SETTINGS_LAYERS", resourceCulture);
            }
        }
        
        public static string SETTINGS_MANHOLES {
            get {
                return ResourceManager.GetString("SETTINGS_MANHOLES", resourceCulture);
            }
        }
        
        public static string SETTINGS_PIPE_CREATION {
            get {
                return ResourceManager.GetString("SETTINGS_PIPE_CREATION", resourceCulture);
            }
        }
        
        public static string SETTINGS_PIPE_LOSSES {
            get {
                return ResourceManager.GetString("SETTINGS_PIPE_LOSSES", resourceCulture);
            }
        }
        
        public static string SETTINGS_PIPES {
            get {
                return ResourceManager.GetString("SETTINGS_PIPES", resourceCulture);
            }
        }
        
        public static string SETTINGS_SCALES {
            get {
                return ResourceManager.GetString("SETTINGS_SCALES", resourceCulture);
            }
        }
        
        public static string SETTINGS_SYMBOLOGY {
            get {
                return ResourceManager.GetString("SETTINGS_SYMBOLOGY", resourceCulture);
            }
        }
        
        public static string SEWAGE_TREATMENT_TYPE_NONE {
            get {
                return ResourceManager.GetString("SEWAGE_TREATMENT_TYPE_NONE", resourceCulture);
            }
        }
        
        public static string SEWAGE_TREATMENT_TYPE_REDUCTION {
            get {
                return ResourceManager.GetString("SEWAGE_TREATMENT_TYPE_REDUCTION", resourceCulture);
            }
        }
        
        public static string SEWAGE_TREATMENT_TYPE_RUNOFF_CONCENTRATION {
            get {
                return ResourceManager.GetString("SEWAGE_TREATMENT_TYPE_RUNOFF_CONCENTRATION", resourceCulture);
            }
        }
        
        public static string SEWER_RUNOFF {
            get {
                return ResourceManager.GetString("SEWER_RUNOFF", resourceCulture);
            }
        }
        
        public static string SEWER_TYPE_COMBINED {
            get {
                return ResourceManager.GetString("SEWER_TYPE_COMBINED", resourceCulture);
            }
        }
        
        public static string SEWER_TYPE_SANITARY {
            get {
                return ResourceManager.GetString("SEWER_TYPE_SANITARY", resourceCulture);
            }
        }
        
        public static string SEWER_TYPE_STORM {
            get {
                return ResourceManager.GetString("SEWER_TYPE_STORM", resourceCulture);
            }
        }
        
        public static string SHOW_STATISTICS {
            get {
                return ResourceManager.GetString("SHOW_STATISTICS", resourceCulture);
            }
        }
        
        public static string SIM_CLEANING_DIRECTORY_TITLE {
            get {
                return ResourceManager.GetString("SIM_CLEANING_DIRECTORY_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_DIRECTORY_IS_NOT_EMPTY {
            get {
                return ResourceManager.GetString("SIM_DIRECTORY_IS_NOT_EMPTY", resourceCulture);
            }
        }
        
        public static string SIM_DLG_EDIT_OPERATION_NAME {
            get {
                return ResourceManager.GetString("SIM_DLG_EDIT_OPERATION_NAME", resourceCulture);
            }
        }
        
        public static string SIM_DLG_EMPTY_PATH {
            get {
                return ResourceManager.GetString("SIM_DLG_EMPTY_PATH", resourceCulture);
            }
        }
        
        public static string SIM_DLG_NO_DIRECTORY {
            get {
                return ResourceManager.GetString("SIM_DLG_NO_DIRECTORY", resourceCulture);
            }
        }
        
        public static string SIM_DLG_NO_SELECTED_SIMULATION_SET {
            get {
                return ResourceManager.GetString("SIM_DLG_NO_SELECTED_SIMULATION_SET", resourceCulture);
            }
        }
        
        public static string SIM_DLG_OPEN_DIRECTORY_TITLE {
            get {
                return ResourceManager.GetString("SIM_DLG_OPEN_DIRECTORY_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_CHANGE_HYSTEM_SIM_PERIOD_QUESTION {
            get {
                return ResourceManager.GetString("SIM_PARAM_CHANGE_HYSTEM_SIM_PERIOD_QUESTION", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_CHANGE_HYSTEM_SIM_PERIOD_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_CHANGE_HYSTEM_SIM_PERIOD_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_ADD_NEW_PARAMETER_SET_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_ADD_NEW_PARAMETER_SET_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_DELETE_PARAMETER_SET_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_DELETE_PARAMETER_SET_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_ITEM_EXISTS {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_ITEM_EXISTS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_ITEM_NAME_EMPTY {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_ITEM_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_NEW_PARAMETER_SET_NAME {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_NEW_PARAMETER_SET_NAME", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_DLG_NO_SELECTED_ITEMS {
            get {
                return ResourceManager.GetString("SIM_PARAM_DLG_NO_SELECTED_ITEMS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_ADD_NEW_ITEM_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_ADD_NEW_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_DELETE_ITEM_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_DELETE_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_ID_BROWSER_FILTER_MESSAGE_TEMPLATE {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_ID_BROWSER_FILTER_MESSAGE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_ITEM_EXISTS {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_ITEM_EXISTS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_MIN_SUBNET_OUTPUT_ERROR_MSG {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_MIN_SUBNET_OUTPUT_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_NO_ITEMS {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_NO_ITEMS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_EXTRAN_NO_SELECTED_ITEMS {
            get {
                return ResourceManager.GetString("SIM_PARAM_EXTRAN_NO_SELECTED_ITEMS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_ADD_RAIN_DATA_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_ADD_RAIN_DATA_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_DELETE_RAIN_DATA_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_DELETE_RAIN_DATA_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_EDIT_RAIN_DATA_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_EDIT_RAIN_DATA_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_NO_RAIN_GAUGE_WITH_NUMBER_ZERO {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_NO_RAIN_GAUGE_WITH_NUMBER_ZERO", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_NO_RAINS {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_NO_RAINS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_NO_SELECTED_RAINS {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_NO_SELECTED_RAINS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_DATA_EXISTS {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_DATA_EXISTS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_GAUGE_MUST_BE_GREATER_THEN_ZERO {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_GAUGE_MUST_BE_GREATER_THEN_ZERO", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_GAUGE_MUST_BE_POSITIVE {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_GAUGE_MUST_BE_POSITIVE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_GAUGE_WITH_NUMBER_ZERO_EXISTS {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_GAUGE_WITH_NUMBER_ZERO_EXISTS", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_INVALID_PARAM_TITLE {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_INVALID_PARAM_TITLE", resourceCulture);
            }
        }
        
        public static string SIM_PARAM_HYSTEM_RAIN_NUMBER_EXISTS {
            get {
                return ResourceManager.GetString("SIM_PARAM_HYSTEM_RAIN_NUMBER_EXISTS", resourceCulture);
            }
        }
        
        public static string SIMPLIFY_POLGONS {
            get {
                return ResourceManager.GetString("SIMPLIFY_POLGONS", resourceCulture);
            }
        }
        
        public static string SIMULATION_2D_NAME {
            get {
                return ResourceManager.GetString("SIMULATION_2D_NAME", resourceCulture);
            }
        }
        
        public static string SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET {
            get {
                return ResourceManager.GetString("SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET", resourceCulture);
            }
        }
        
        public static string SIMULATION_FILE_IS_NOT_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("SIMULATION_FILE_IS_NOT_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SIMULATION_MENU {
            get {
                return ResourceManager.GetString("SIMULATION_MENU", resourceCulture);
            }
        }
        
        public static string SIMULATION_RESULT_DIRECTORY {
            get {
                return ResourceManager.GetString("SIMULATION_RESULT_DIRECTORY", resourceCulture);
            }
        }
        
        public static string SIMULATION_RESULT_DIRECTORY_EXISTS_VALIDATION {
            get {
                return ResourceManager.GetString("SIMULATION_RESULT_DIRECTORY_EXISTS_VALIDATION", resourceCulture);
            }
        }
        
        public static string SIMULATION_RESULTS_IMPORTING {
            get {
                return ResourceManager.GetString("SIMULATION_RESULTS_IMPORTING", resourceCulture);
            }
        }
        
        public static string SITE_AREA_CATCHMENT {
            get {
                return ResourceManager.GetString("SITE_AREA_CATCHMENT", resourceCulture);
            }
        }
        
        public static string SITE_AREA_TO_SITE_AREA_ASSIGNMENT_NOT_SUPPORTED_TEMPLATE {
            get {
                return ResourceManager.GetString("SITE_AREA_TO_SITE_AREA_ASSIGNMENT_NOT_SUPPORTED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SITE_AREAS {
            get {
                return ResourceManager.GetString("SITE_AREAS", resourceCulture);
            }
        }
        
        public static string SITE_AREAS_WERE_DIVIDED_BY_OVERLAPPING_CATCHMENTS {
            get {
                return ResourceManager.GetString("SITE_AREAS_WERE_DIVIDED_BY_OVERLAPPING_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string SMALL_CELL_LAYER_CANNOT_BE_CREATED {
            get {
                return ResourceManager.GetString("SMALL_CELL_LAYER_CANNOT_BE_CREATED", resourceCulture);
            }
        }
        
        public static string SMALL_CELLS {
            get {
                return ResourceManager.GetString("SMALL_CELLS", resourceCulture);
            }
        }
        
        public static string SNAP {
            get {
                return ResourceManager.GetString("SNAP", resourceCulture);
            }
        }
        
        public static string SOAKAWAY {
            get {
                return ResourceManager.GetString("SOAKAWAY", resourceCulture);
            }
        }
        
        public static string SOAKAWAYS_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("SOAKAWAYS_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string SOAKAWAYS_GROUP_NAME {
            get {
                return ResourceManager.GetString("SOAKAWAYS_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string SOIL_CLASS_ASSISTANT {
            get {
                return ResourceManager.GetString("SOIL_CLASS_ASSISTANT", resourceCulture);
            }
        }
        
        public static string SOME_CONNECTION_HAS_NO_AREA_POINT_ID {
            get {
                return ResourceManager.GetString("SOME_CONNECTION_HAS_NO_AREA_POINT_ID", resourceCulture);
            }
        }
        
        public static string SOME_CONNECTION_HAS_NO_AREA_TYPE {
            get {
                return ResourceManager.GetString("SOME_CONNECTION_HAS_NO_AREA_TYPE", resourceCulture);
            }
        }
        
        public static string SOME_CONNECTION_HAS_NO_CONNECTION_POINT_ID {
            get {
                return ResourceManager.GetString("SOME_CONNECTION_HAS_NO_CONNECTION_POINT_ID", resourceCulture);
            }
        }
        
        public static string SOME_CONNECTION_POINTS_IN_CONNECTION_TABLE_ARE_NOT_FOUND {
            get {
                return ResourceManager.GetString("SOME_CONNECTION_POINTS_IN_CONNECTION_TABLE_ARE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SOME_MANHOLES_SHOULD_CONTAIN_STRUCTURE {
            get {
                return ResourceManager.GetString("SOME_MANHOLES_SHOULD_CONTAIN_STRUCTURE", resourceCulture);
            }
        }
        
        public static string SOME_PIPES_SHOULD_CONTAIN_STRUCTURE {
            get {
                return ResourceManager.GetString("SOME_PIPES_SHOULD_CONTAIN_STRUCTURE", resourceCulture);
            }
        }
        
        public static string SOME_RUNOFF_SOURCES_WERE_NOT_ASSIGNED_BECAUSE_OF_EMPTY_NAME {
            get {
                return ResourceManager.GetString("SOME_RUNOFF_SOURCES_WERE_NOT_ASSIGNED_BECAUSE_OF_EMPTY_NAME", resourceCulture);
            }
        }
        
        public static string SON_FILE_CREATION_ERROR {
            get {
                return ResourceManager.GetString("SON_FILE_CREATION_ERROR", resourceCulture);
            }
        }
        
        public static string SON_FILE_FILTER {
            get {
                return ResourceManager.GetString("SON_FILE_FILTER", resourceCulture);
            }
        }
        
        public static string SON_FILE_HAS_ERRORS {
            get {
                return ResourceManager.GetString("SON_FILE_HAS_ERRORS", resourceCulture);
            }
        }
        
        public static string SON_FILE_SUCCESSFULLY_CREATION_TEMPLATE {
            get {
                return ResourceManager.GetString("SON_FILE_SUCCESSFULLY_CREATION_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SON_FILE_WAS_CREATED_WITH_ERRORS {
            get {
                return ResourceManager.GetString("SON_FILE_WAS_CREATED_WITH_ERRORS", resourceCulture);
            }
        }
        
        public static string SPATIAL_REFERENCE_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MACH_RASTER_DATA {
            get {
                return ResourceManager.GetString("SPATIAL_REFERENCE_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MACH_RASTER_DATA", resourceCulture);
            }
        }
        
        public static string SPATIAL_REFERENCES_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MATCH {
            get {
                return ResourceManager.GetString("SPATIAL_REFERENCES_OF_POLYGON_AND_RERERENCE_POINT_LAYER_DO_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string SPECIAL_CROSS_SECTION_CLASS {
            get {
                return ResourceManager.GetString("SPECIAL_CROSS_SECTION_CLASS", resourceCulture);
            }
        }
        
        public static string SPECIAL_CROSS_SECTION_EDITOR {
            get {
                return ResourceManager.GetString("SPECIAL_CROSS_SECTION_EDITOR", resourceCulture);
            }
        }
        
        public static string SPECIAL_RESOLUTION_AREA_TYPE {
            get {
                return ResourceManager.GetString("SPECIAL_RESOLUTION_AREA_TYPE", resourceCulture);
            }
        }
        
        public static string SPECIAL_RESOLUTION_ZONE_GROUP_NAME {
            get {
                return ResourceManager.GetString("SPECIAL_RESOLUTION_ZONE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string SPECIFIED_CONNECTION_POINT_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("SPECIFIED_CONNECTION_POINT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string SPLIT_DONUT_GROUNDCLASS_AREAS_COMMAND {
            get {
                return ResourceManager.GetString("SPLIT_DONUT_GROUNDCLASS_AREAS_COMMAND", resourceCulture);
            }
        }
        
        public static string STATISTICS_BASINS {
            get {
                return ResourceManager.GetString("STATISTICS_BASINS", resourceCulture);
            }
        }
        
        public static string STATISTICS_BUILDINGS {
            get {
                return ResourceManager.GetString("STATISTICS_BUILDINGS", resourceCulture);
            }
        }
        
        public static string STATISTICS_CATCHMENTS {
            get {
                return ResourceManager.GetString("STATISTICS_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string STATISTICS_GREEN_AREAS {
            get {
                return ResourceManager.GetString("STATISTICS_GREEN_AREAS", resourceCulture);
            }
        }
        
        public static string STATISTICS_MANHOLES {
            get {
                return ResourceManager.GetString("STATISTICS_MANHOLES", resourceCulture);
            }
        }
        
        public static string STATISTICS_NEW_ESTATE_AREAS {
            get {
                return ResourceManager.GetString("STATISTICS_NEW_ESTATE_AREAS", resourceCulture);
            }
        }
        
        public static string STATISTICS_ORIFICES {
            get {
                return ResourceManager.GetString("STATISTICS_ORIFICES", resourceCulture);
            }
        }
        
        public static string STATISTICS_OUTLETS {
            get {
                return ResourceManager.GetString("STATISTICS_OUTLETS", resourceCulture);
            }
        }
        
        public static string STATISTICS_PIPES {
            get {
                return ResourceManager.GetString("STATISTICS_PIPES", resourceCulture);
            }
        }
        
        public static string STATISTICS_PUMPS {
            get {
                return ResourceManager.GetString("STATISTICS_PUMPS", resourceCulture);
            }
        }
        
        public static string STATISTICS_ROADS {
            get {
                return ResourceManager.GetString("STATISTICS_ROADS", resourceCulture);
            }
        }
        
        public static string STATISTICS_SANITARY_CATCHMENTS {
            get {
                return ResourceManager.GetString("STATISTICS_SANITARY_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string STATISTICS_VALVES {
            get {
                return ResourceManager.GetString("STATISTICS_VALVES", resourceCulture);
            }
        }
        
        public static string STATISTICS_VIRUTAL_AREAS {
            get {
                return ResourceManager.GetString("STATISTICS_VIRUTAL_AREAS", resourceCulture);
            }
        }
        
        public static string STATISTICS_WATER {
            get {
                return ResourceManager.GetString("STATISTICS_WATER", resourceCulture);
            }
        }
        
        public static string STATISTICS_WEIRS {
            get {
                return ResourceManager.GetString("STATISTICS_WEIRS", resourceCulture);
            }
        }
        
        public static string STATUS_CAPTION {
            get {
                return ResourceManager.GetString("STATUS_CAPTION", resourceCulture);
            }
        }
        
        public static string STORM_INLET_OF_CATCHMENT_IS_SANITARY_PIPE {
            get {
                return ResourceManager.GetString("STORM_INLET_OF_CATCHMENT_IS_SANITARY_PIPE", resourceCulture);
            }
        }
        
        public static string STORM_WATER_TREATMENT {
            get {
                return ResourceManager.GetString("STORM_WATER_TREATMENT", resourceCulture);
            }
        }
        
        public static string STORMWATER_CATCHMENT {
            get {
                return ResourceManager.GetString("STORMWATER_CATCHMENT", resourceCulture);
            }
        }
        
        public static string STORMWATER_TREATMENT_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("STORMWATER_TREATMENT_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE", resourceCulture);
            }
        }
        
        public static string STORMWATER_TREATMENT_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("STORMWATER_TREATMENT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string STR_DEFAULTVALUE_DEFAULT {
            get {
                return ResourceManager.GetString("STR_DEFAULTVALUE_DEFAULT", resourceCulture);
            }
        }
        
        public static string STR_DEFAULTVALUE_IMPERVIOUS {
            get {
                return ResourceManager.GetString("STR_DEFAULTVALUE_IMPERVIOUS", resourceCulture);
            }
        }
        
        public static string STR_DEFAULTVALUE_PERVIOUS {
            get {
                return ResourceManager.GetString("STR_DEFAULTVALUE_PERVIOUS", resourceCulture);
            }
        }
        
        public static string STREET_EDITING {
            get {
                return ResourceManager.GetString("STREET_EDITING", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string STRUCTURE {
            get {
                return ResourceManager.GetString("STRUCTURE", resourceCulture);
            }
        }
        
        public static string SUBCATCHMENT_EDITING {
            get {
                return ResourceManager.GetString("SUBCATCHMENT_EDITING", resourceCulture);
            }
        }
        
        public static string SUBCATCHMENT_EMPTY_ITEM_NAME {
            get {
                return ResourceManager.GetString("SUBCATCHMENT_EMPTY_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string SUBCATCHMENT_ITEM_EXISTS {
            get {
                return ResourceManager.GetString("SUBCATCHMENT_ITEM_EXISTS", resourceCulture);
            }
        }
        
        public static string SUBCATCHMENT_NEW_ITEM_NAME {
            get {
                return ResourceManager.GetString("SUBCATCHMENT_NEW_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string SURFACE_AREA_MUST_BE_POSITIVE {
            get {
                return ResourceManager.GetString("SURFACE_AREA_MUST_BE_POSITIVE", resourceCulture);
            }
        }
        
        public static string SURFACE_LEVEL_EQUAL_TO_TERRAIN_LEVEL {
            get {
                return ResourceManager.GetString("SURFACE_LEVEL_EQUAL_TO_TERRAIN_LEVEL", resourceCulture);
            }
        }
        
        public static string TARGET_ELEMENT_IS_INAVITVE {
            get {
                return ResourceManager.GetString("TARGET_ELEMENT_IS_INAVITVE", resourceCulture);
            }
        }
        
        public static string TASK_CREATE_BAUWERK_GEOMETRY {
            get {
                return ResourceManager.GetString("TASK_CREATE_BAUWERK_GEOMETRY", resourceCulture);
            }
        }
        
        public static string TERRAIN_SECTION_GRAPH_TITLE {
            get {
                return ResourceManager.GetString("TERRAIN_SECTION_GRAPH_TITLE", resourceCulture);
            }
        }
        
        public static string TERRAIN_SECTION_GRAPH_TITLE_RESULT {
            get {
                return ResourceManager.GetString("TERRAIN_SECTION_GRAPH_TITLE_RESULT", resourceCulture);
            }
        }
        
        public static string TERRAIN_SECTIONS_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("TERRAIN_SECTIONS_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string TERRAIN_SECTIONS_GROUP_NAME {
            get {
                return ResourceManager.GetString("TERRAIN_SECTIONS_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string TEXT_CALCULATED {
            get {
                return ResourceManager.GetString("TEXT_CALCULATED", resourceCulture);
            }
        }
        
        public static string TEXT_COMBINED {
            get {
                return ResourceManager.GetString("TEXT_COMBINED", resourceCulture);
            }
        }
        
        public static string TEXT_FIELDS {
            get {
                return ResourceManager.GetString("TEXT_FIELDS", resourceCulture);
            }
        }
        
        public static string TEXT_GENERATED {
            get {
                return ResourceManager.GetString("TEXT_GENERATED", resourceCulture);
            }
        }
        
        public static string TEXT_HORIZONTAL_ALIGN_CENTER {
            get {
                return ResourceManager.GetString("TEXT_HORIZONTAL_ALIGN_CENTER", resourceCulture);
            }
        }
        
        public static string TEXT_HORIZONTAL_ALIGN_LEFT {
            get {
                return ResourceManager.GetString("TEXT_HORIZONTAL_ALIGN_LEFT", resourceCulture);
            }
        }
        
        public static string TEXT_HORIZONTAL_ALIGN_RIGHT {
            get {
                return ResourceManager.GetString("TEXT_HORIZONTAL_ALIGN_RIGHT", resourceCulture);
            }
        }
        
        public static string TEXT_NO {
            get {
                return ResourceManager.GetString("TEXT_NO", resourceCulture);
            }
        }
        
        public static string TEXT_PIPE_RENDERER_DEFAULT_SYMBOL_LABEL {
            get {
                return ResourceManager.GetString("TEXT_PIPE_RENDERER_DEFAULT_SYMBOL_LABEL", resourceCulture);
            }
        }
        
        public static string TEXT_STORM {
            get {
                return ResourceManager.GetString("TEXT_STORM", resourceCulture);
            }
        }
        
        public static string TEXT_VERTICAL_ALIGN_BOTTOM {
            get {
                return ResourceManager.GetString("TEXT_VERTICAL_ALIGN_BOTTOM", resourceCulture);
            }
        }
        
        public static string TEXT_VERTICAL_ALIGN_CENTER {
            get {
                return ResourceManager.GetString("TEXT_VERTICAL_ALIGN_CENTER", resourceCulture);
            }
        }
    }
}
