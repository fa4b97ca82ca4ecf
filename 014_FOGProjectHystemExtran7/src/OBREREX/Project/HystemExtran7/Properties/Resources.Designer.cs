namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string FAILURES_IN_FILL_CATCHMENT_LINE_TEMPLATE {
            get {
                return ResourceManager.GetString("FAILURES_IN_FILL_CATCHMENT_LINE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FAULTY_CONNECTIONS {
            get {
                return ResourceManager.GetString("FAULTY_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string FEATURES_INTERSECTING_CATCHMENTS {
            get {
                return ResourceManager.GetString("FEATURES_INTERSECTING_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string FILE_FILTER_NAME {
            get {
                return ResourceManager.GetString("FILE_FILTER_NAME", resourceCulture);
            }
        }
        
        public static string FILE_HAS_ERRORS_IN_SECTIONS {
            get {
                return ResourceManager.GetString("FILE_HAS_ERRORS_IN_SECTIONS", resourceCulture);
            }
        }
        
        public static string FILE_HAS_NOT_FULL_SECTIONS {
            get {
                return ResourceManager.GetString("FILE_HAS_NOT_FULL_SECTIONS", resourceCulture);
            }
        }
        
        public static string FILE_IS_TOO_SMALL {
            get {
                return ResourceManager.GetString("FILE_IS_TOO_SMALL", resourceCulture);
            }
        }
        
        public static string FILE_NAME_IS_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("FILE_NAME_IS_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string FILL_CATCHMENT_WITH_AREAS_OPERATION {
            get {
                return ResourceManager.GetString("FILL_CATCHMENT_WITH_AREAS_OPERATION", resourceCulture);
            }
        }
        
        public static string FILLED_CATCHMENT_AREA_IS_TOO_SMALL_TEMPLATE {
            get {
                return ResourceManager.GetString("FILLED_CATCHMENT_AREA_IS_TOO_SMALL_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FILTER_MS_ACCESS {
            get {
                return ResourceManager.GetString("FILTER_MS_ACCESS", resourceCulture);
            }
        }
        
        public static string FILTER_NETWORK_VIEW {
            get {
                return ResourceManager.GetString("FILTER_NETWORK_VIEW", resourceCulture);
            }
        }
        
        public static string FILTERING_NOT_POSSIBLE_FOR_THE_FOLLOWING_LAYERS {
            get {
                return ResourceManager.GetString("FILTERING_NOT_POSSIBLE_FOR_THE_FOLLOWING_LAYERS", resourceCulture);
            }
        }
        
        public static string FLAT_CONCEPT_ASSISTANT {
            get {
                return ResourceManager.GetString("FLAT_CONCEPT_ASSISTANT", resourceCulture);
            }
        }
        
        public static string FLOODING_ZONE_AREA_TYPE {
            get {
                return ResourceManager.GetString("FLOODING_ZONE_AREA_TYPE", resourceCulture);
            }
        }
        
        public static string FLOODING_ZONE_GRAPH_TITLE {
            get {
                return ResourceManager.GetString("FLOODING_ZONE_GRAPH_TITLE", resourceCulture);
            }
        }
        
        public static string FLOODING_ZONE_GROUP_NAME {
            get {
                return ResourceManager.GetString("FLOODING_ZONE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string FLOW_PATTERN_ASSISTANT {
            get {
                return ResourceManager.GetString("FLOW_PATTERN_ASSISTANT", resourceCulture);
            }
        }
        
        public static string FLOW_VELOCITY_IN_PIPE_CONNECTION_MUST_BE_AT_LEAST {
            get {
                return ResourceManager.GetString("FLOW_VELOCITY_IN_PIPE_CONNECTION_MUST_BE_AT_LEAST", resourceCulture);
            }
        }
        
        public static string FLOW_VELOCITY_ON_SURFACE_MUST_BE_AT_LEAST {
            get {
                return ResourceManager.GetString("FLOW_VELOCITY_ON_SURFACE_MUST_BE_AT_LEAST", resourceCulture);
            }
        }
        
        public static string FOR_BASIN_EXACTLY_ONE_MANHOLE_MUST_EXIST {
            get {
                return ResourceManager.GetString("FOR_BASIN_EXACTLY_ONE_MANHOLE_MUST_EXIST", resourceCulture);
            }
        }
        
        public static string FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT {
            get {
                return ResourceManager.GetString("FORMAT_OF_CLIPBOARD_DATA_DOES_NOT_FIT", resourceCulture);
            }
        }
        
        public static string FROM_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("FROM_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string FROM_WORKSPACE {
            get {
                return ResourceManager.GetString("FROM_WORKSPACE", resourceCulture);
            }
        }
        
        public static string FUNCTION_NOT_IMPLEMENTED_IN_LS {
            get {
                return ResourceManager.GetString("FUNCTION_NOT_IMPLEMENTED_IN_LS", resourceCulture);
            }
        }
        
        public static string FUNCTION_ONLY_AVAILABLE_IN_EDIT_MODE {
            get {
                return ResourceManager.GetString("FUNCTION_ONLY_AVAILABLE_IN_EDIT_MODE", resourceCulture);
            }
        }
        
        public static string GATHERING_AREA_DATA {
            get {
                return ResourceManager.GetString("GATHERING_AREA_DATA", resourceCulture);
            }
        }
        
        public static string GENERAL {
            get {
                return ResourceManager.GetString("GENERAL", resourceCulture);
            }
        }
        
        public static string GEOMETRIC_RUNOFF_CONCENTRATION_ASSISTANT {
            get {
                return ResourceManager.GetString("GEOMETRIC_RUNOFF_CONCENTRATION_ASSISTANT", resourceCulture);
            }
        }
        
        public static string GEOMETRY_CHECK_ERROR_FOUND {
            get {
                return ResourceManager.GetString("GEOMETRY_CHECK_ERROR_FOUND", resourceCulture);
            }
        }
        
        public static string GEOMETRY_ERROR_DURING_EXPORT {
            get {
                return ResourceManager.GetString("GEOMETRY_ERROR_DURING_EXPORT", resourceCulture);
            }
        }
        
        public static string GLOBAL_DUPLICATES_LAYER_NAME {
            get {
                return ResourceManager.GetString("GLOBAL_DUPLICATES_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string GREEN_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("GREEN_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string GREEN_EDITOR_TITLE1 {
            get {
                return ResourceManager.GetString("GREEN_EDITOR_TITLE1", resourceCulture);
            }
        }
        
        public static string GREEN_GROUP_NAME {
            get {
                return ResourceManager.GetString("GREEN_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string GREEN_GROUP_NAME1 {
            get {
                return ResourceManager.GetString("GREEN_GROUP_NAME1", resourceCulture);
            }
        }
        
        public static string GROUNDCLASS_2D_AREA_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("GROUNDCLASS_2D_AREA_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string GROUNDCLASS_2D_AREA_GROUP_NAME {
            get {
                return ResourceManager.GetString("GROUNDCLASS_2D_AREA_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string GROUNDCLASS_AREA_TYPE {
            get {
                return ResourceManager.GetString("GROUNDCLASS_AREA_TYPE", resourceCulture);
            }
        }
        
        public static string GROUP_CATCHMENTS {
            get {
                return ResourceManager.GetString("GROUP_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string GROUP_LAYER_2D_MODELS {
            get {
                return ResourceManager.GetString("GROUP_LAYER_2D_MODELS", resourceCulture);
            }
        }
        
        public static string GROUP_LAYER_2D_RESULTS {
            get {
                return ResourceManager.GetString("GROUP_LAYER_2D_RESULTS", resourceCulture);
            }
        }
        
        public static string GROUP_SANITARY_CATCHMENTS {
            get {
                return ResourceManager.GetString("GROUP_SANITARY_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string GROUP_SANITARY_SITE_DATA {
            get {
                return ResourceManager.GetString("GROUP_SANITARY_SITE_DATA", resourceCulture);
            }
        }
        
        public static string GROUP_SITE_AREAS {
            get {
                return ResourceManager.GetString("GROUP_SITE_AREAS", resourceCulture);
            }
        }
        
        public static string GROUP_SURFACE_CATCHMENTS {
            get {
                return ResourceManager.GetString("GROUP_SURFACE_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string GROUP_SURFACE_SITE_DATA {
            get {
                return ResourceManager.GetString("GROUP_SURFACE_SITE_DATA", resourceCulture);
            }
        }
        
        public static string GROUP_WITH_NAME_EXISTS_TEMPLATE {
            get {
                return ResourceManager.GetString("GROUP_WITH_NAME_EXISTS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GROUPLAYER_NAME_TIMESTEPS {
            get {
                return ResourceManager.GetString("GROUPLAYER_NAME_TIMESTEPS", resourceCulture);
            }
        }
        
        public static string H_CONTROLLER {
            get {
                return ResourceManager.GetString("H_CONTROLLER", resourceCulture);
            }
        }
        
        public static string H_CONTROLLER_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("H_CONTROLLER_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string H_CONTROLLER_GROUP_NAME {
            get {
                return ResourceManager.GetString("H_CONTROLLER_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string HAS_FAILED {
            get {
                return ResourceManager.GetString("HAS_FAILED", resourceCulture);
            }
        }
        
        public static string HAZARD {
            get {
                return ResourceManager.GetString("HAZARD", resourceCulture);
            }
        }
        
        public static string HE_7_SIMULATOR_IS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("HE_7_SIMULATOR_IS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        public static string HE_BINARY_RESULT_FILE_WAS_NOT_FOUND {
            get {
                return ResourceManager.GetString("HE_BINARY_RESULT_FILE_WAS_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string HE_MDB_EXPORT_COMPLETED_WITHOUT_MESSAGES {
            get {
                return ResourceManager.GetString("HE_MDB_EXPORT_COMPLETED_WITHOUT_MESSAGES", resourceCulture);
            }
        }
        
        public static string HE_MDB_EXPORT_PREPARING_DATABASE {
            get {
                return ResourceManager.GetString("HE_MDB_EXPORT_PREPARING_DATABASE", resourceCulture);
            }
        }
        
        public static string HE_MODEL {
            get {
                return ResourceManager.GetString("HE_MODEL", resourceCulture);
            }
        }
        
        public static string HE_RESULT {
            get {
                return ResourceManager.GetString("HE_RESULT", resourceCulture);
            }
        }
        
        public static string HEIGHT {
            get {
                return ResourceManager.GetString("HEIGHT", resourceCulture);
            }
        }
        
        public static string HIGH {
            get {
                return ResourceManager.GetString("HIGH", resourceCulture);
            }
        }
        
        public static string HYDRAULIC_INFORMATION {
            get {
                return ResourceManager.GetString("HYDRAULIC_INFORMATION", resourceCulture);
            }
        }
        
        public static string HYDRAULICS_GROUP {
            get {
                return ResourceManager.GetString("HYDRAULICS_GROUP", resourceCulture);
            }
        }
        
        public static string HYSTEM_EXTRAN_APPLICATION_IS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("HYSTEM_EXTRAN_APPLICATION_IS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        public static string HYSTEM_EXTRAN_PROJECT_NAME {
            get {
                return ResourceManager.GetString("HYSTEM_EXTRAN_PROJECT_NAME", resourceCulture);
            }
        }
        
        public static string HYSTEM_PARAMETER_DIALOG {
            get {
                return ResourceManager.GetString("HYSTEM_PARAMETER_DIALOG", resourceCulture);
            }
        }
        
        public static string HYSTEM_PARAMETER_ID_IS_INVALID {
            get {
                return ResourceManager.GetString("HYSTEM_PARAMETER_ID_IS_INVALID", resourceCulture);
            }
        }
        
        public static string HYSTEM_PARAMETER_ID_IS_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("HYSTEM_PARAMETER_ID_IS_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        public static string HYSTEM_SIMULATION_TYPE {
            get {
                return ResourceManager.GetString("HYSTEM_SIMULATION_TYPE", resourceCulture);
            }
        }
        
        public static string HYSTEM_VOR_EXTRAN_SIMULATION_TYPE {
            get {
                return ResourceManager.GetString("HYSTEM_VOR_EXTRAN_SIMULATION_TYPE", resourceCulture);
            }
        }
        
        public static string ID_BELONGS_TO_OTHER_ITEM {
            get {
                return ResourceManager.GetString("ID_BELONGS_TO_OTHER_ITEM", resourceCulture);
            }
        }
        
        public static string ID_CANNOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("ID_CANNOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_2D {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_2D", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_CATCHMENT {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_CATCHMENT", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_NETWORK {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_NETWORK", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_NETWORK_AND_AREAS {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_NETWORK_AND_AREAS", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_SANITARY_CATCHMENT {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_SANITARY_CATCHMENT", resourceCulture);
            }
        }
        
        public static string IDENTIFIABLE_GROUP_SITE {
            get {
                return ResourceManager.GetString("IDENTIFIABLE_GROUP_SITE", resourceCulture);
            }
        }
        
        public static string IMPERVIOUS_AREA {
            get {
                return ResourceManager.GetString("IMPERVIOUS_AREA", resourceCulture);
            }
        }
        
        public static string IMPORT_FROM_HE7_NATIVE {
            get {
                return ResourceManager.GetString("IMPORT_FROM_HE7_NATIVE", resourceCulture);
            }
        }
        
        public static string IMPORT_FROM_NET_FILE_INSERTING_THE_ITEM_TEMPLATE {
            get {
                return ResourceManager.GetString("IMPORT_FROM_NET_FILE_INSERTING_THE_ITEM_TEMPLATE", resourceCulture);
            }
        }
        
        public static string IMPORT_FROM_NET_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("IMPORT_FROM_NET_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string IMPORT_FROM_NET_FILE_UPDATING_THE_ITEM_TEMPLATE {
            get {
                return ResourceManager.GetString("IMPORT_FROM_NET_FILE_UPDATING_THE_ITEM_TEMPLATE", resourceCulture);
            }
        }
        
        public static string IMPORT_TARGET_IS_MISSED {
            get {
                return ResourceManager.GetString("IMPORT_TARGET_IS_MISSED", resourceCulture);
            }
        }
        
        public static string IMPORTING_DATA_FROM_NET_FILE {
            get {
                return ResourceManager.GetString("IMPORTING_DATA_FROM_NET_FILE", resourceCulture);
            }
        }
        
        public static string IMPORTNAME_2D {
            get {
                return ResourceManager.GetString("IMPORTNAME_2D", resourceCulture);
            }
        }
        
        public static string INACTIVE_MANHOLE_ELEMENTS_WITH_ELEMENTS_ASSIGNED {
            get {
                return ResourceManager.GetString("INACTIVE_MANHOLE_ELEMENTS_WITH_ELEMENTS_ASSIGNED", resourceCulture);
            }
        }
        
        public static string INACTIVE_PIPE_ELEMENTS_WITH_ELEMENTS_ASSIGNED {
            get {
                return ResourceManager.GetString("INACTIVE_PIPE_ELEMENTS_WITH_ELEMENTS_ASSIGNED", resourceCulture);
            }
        }
        
        public static string INCOMPATIBLE_CS_ON_IMPORT {
            get {
                return ResourceManager.GetString("INCOMPATIBLE_CS_ON_IMPORT", resourceCulture);
            }
        }
        
        public static string INFILTRATION {
            get {
                return ResourceManager.GetString("INFILTRATION", resourceCulture);
            }
        }
        
        public static string INFILTRATION_DITCH {
            get {
                return ResourceManager.GetString("INFILTRATION_DITCH", resourceCulture);
            }
        }
        
        public static string INFILTRATION_SECTION_TROUGH_TO_DITCH {
            get {
                return ResourceManager.GetString("INFILTRATION_SECTION_TROUGH_TO_DITCH", resourceCulture);
            }
        }
        
        public static string INFILTRATION_SWALE_TOOL_COMMAND {
            get {
                return ResourceManager.GetString("INFILTRATION_SWALE_TOOL_COMMAND", resourceCulture);
            }
        }
        
        public static string INFILTRATION_UNDERGROUND {
            get {
                return ResourceManager.GetString("INFILTRATION_UNDERGROUND", resourceCulture);
            }
        }
        
        public static string INFLOW {
            get {
                return ResourceManager.GetString("INFLOW", resourceCulture);
            }
        }
        
        public static string INFLOW_CAPACITY_MUST_BE_POSITIVE_OR_ZERO {
            get {
                return ResourceManager.GetString("INFLOW_CAPACITY_MUST_BE_POSITIVE_OR_ZERO", resourceCulture);
            }
        }
        
        public static string INFLOW_LIMITATION_CONSTRUCTION {
            get {
                return ResourceManager.GetString("INFLOW_LIMITATION_CONSTRUCTION", resourceCulture);
            }
        }
        
        public static string INFLOW_TIME_SERIES {
            get {
                return ResourceManager.GetString("INFLOW_TIME_SERIES", resourceCulture);
            }
        }
        
        public static string INFO_IMPORT_CANCELLED_NOT_UNIQUE_IDS {
            get {
                return ResourceManager.GetString("INFO_IMPORT_CANCELLED_NOT_UNIQUE_IDS", resourceCulture);
            }
        }
        
        public static string INFO_SCHACHT {
            get {
                return ResourceManager.GetString("INFO_SCHACHT", resourceCulture);
            }
        }
        
        public static string INFORMATION_CROSSING_SECTION_WAS_SUCCESSFULLY_CONVERTED {
            get {
                return ResourceManager.GetString("INFORMATION_CROSSING_SECTION_WAS_SUCCESSFULLY_CONVERTED", resourceCulture);
            }
        }
        
        public static string INFORMATION_IMPORT_WAS_COMPLETED_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("INFORMATION_IMPORT_WAS_COMPLETED_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string INHABITANTS_NUMBER {
            get {
                return ResourceManager.GetString("INHABITANTS_NUMBER", resourceCulture);
            }
        }
        
        public static string INITIALIZE_TYPE_OF_RAIN_RASTER {
            get {
                return ResourceManager.GetString("INITIALIZE_TYPE_OF_RAIN_RASTER", resourceCulture);
            }
        }
        
        public static string INLET {
            get {
                return ResourceManager.GetString("INLET", resourceCulture);
            }
        }
        
        public static string INLET_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("INLET_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string INLET_GROUP_NAME {
            get {
                return ResourceManager.GetString("INLET_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string INLET_OF_FRESH_WATER_POINT_SOURCE_IS_SANITARY {
            get {
                return ResourceManager.GetString("INLET_OF_FRESH_WATER_POINT_SOURCE_IS_SANITARY", resourceCulture);
            }
        }
        
        public static string INLET_OF_SANITARY_POINT_SOURCE_IS_STORM {
            get {
                return ResourceManager.GetString("INLET_OF_SANITARY_POINT_SOURCE_IS_STORM", resourceCulture);
            }
        }
        
        public static string INLET_OF_SITE_AREA_IS_SANITARY_PIPE {
            get {
                return ResourceManager.GetString("INLET_OF_SITE_AREA_IS_SANITARY_PIPE", resourceCulture);
            }
        }
        
        public static string INLET_OF_STORMWATER_TREATMENT_IS_SANITARY_PIPE {
            get {
                return ResourceManager.GetString("INLET_OF_STORMWATER_TREATMENT_IS_SANITARY_PIPE", resourceCulture);
            }
        }
        
        public static string INLET_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA {
            get {
                return ResourceManager.GetString("INLET_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA", resourceCulture);
            }
        }
        
        public static string INPUT_MODEL_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("INPUT_MODEL_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_ITEM_NAME {
            get {
                return ResourceManager.GetString("INPUT_NEW_ITEM_NAME", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_ITEM_NAME1 {
            get {
                return ResourceManager.GetString("INPUT_NEW_ITEM_NAME1", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_PARAMETER_SET_NAME {
            get {
                return ResourceManager.GetString("INPUT_NEW_PARAMETER_SET_NAME", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_RAIN_FILE_NAME {
            get {
                return ResourceManager.GetString("INPUT_NEW_RAIN_FILE_NAME", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_RAIN_GAUGE_NAME {
            get {
                return ResourceManager.GetString("INPUT_NEW_RAIN_GAUGE_NAME", resourceCulture);
            }
        }
        
        public static string INPUT_NEW_STREET_NAME {
            get {
                return ResourceManager.GetString("INPUT_NEW_STREET_NAME", resourceCulture);
            }
        }
        
        public static string INSIDE_BUILDINGS_FOUND {
            get {
                return ResourceManager.GetString("INSIDE_BUILDINGS_FOUND", resourceCulture);
            }
        }
        
        public static string INTERSECTING {
            get {
                return ResourceManager.GetString("INTERSECTING", resourceCulture);
            }
        }
        
        public static string INVALID_2D_DELAYED_START_TIME {
            get {
                return ResourceManager.GetString("INVALID_2D_DELAYED_START_TIME", resourceCulture);
            }
        }
        
        public static string INVALID_CROSS_SECTION_IDERROR_MESSAGE {
            get {
                return ResourceManager.GetString("INVALID_CROSS_SECTION_IDERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string INVALID_CRS_ID {
            get {
                return ResourceManager.GetString("INVALID_CRS_ID", resourceCulture);
            }
        }
        
        public static string INVALID_PATH_IN_LONGITUDINAL_SECTION_HAD_TO_BE_TRIMMED_TEMPLATE {
            get {
                return ResourceManager.GetString("INVALID_PATH_IN_LONGITUDINAL_SECTION_HAD_TO_BE_TRIMMED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string INVALID_RAIN_SERIES_VALUE {
            get {
                return ResourceManager.GetString("INVALID_RAIN_SERIES_VALUE", resourceCulture);
            }
        }
        
        public static string INVALID_RESULT_DATABASE_TYPE {
            get {
                return ResourceManager.GetString("INVALID_RESULT_DATABASE_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_SIMULATION_NAME_TEMPLATE {
            get {
                return ResourceManager.GetString("INVALID_SIMULATION_NAME_TEMPLATE", resourceCulture);
            }
        }
        
        public static string INVERT_FROM_LEVEL {
            get {
                return ResourceManager.GetString("INVERT_FROM_LEVEL", resourceCulture);
            }
        }
        
        public static string INVERT_TO_LEVEL {
            get {
                return ResourceManager.GetString("INVERT_TO_LEVEL", resourceCulture);
            }
        }
        
        public static string IS_INSIDE_2D_BUILDING {
            get {
                return ResourceManager.GetString("IS_INSIDE_2D_BUILDING", resourceCulture);
            }
        }
        
        public static string IS_OUTSICE_OF_MODEL_BOUNDARIES {
            get {
                return ResourceManager.GetString("IS_OUTSICE_OF_MODEL_BOUNDARIES", resourceCulture);
            }
        }
        
        public static string LABEL_AREA_ATTRIBUTE {
            get {
                return ResourceManager.GetString("LABEL_AREA_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_AREA_ID_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_AREA_ID_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_DEGREE_OF_SEALING_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_DEGREE_OF_SEALING_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_IMPERVIOUS_AREA_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_IMPERVIOUS_AREA_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_INLET_ID_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_INLET_ID_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_NO_PERSONS_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_NO_PERSONS_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_PERMANENT_INFLOW_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_PERMANENT_INFLOW_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_PERVIOUS_AREA_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_PERVIOUS_AREA_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_SANITARY_INLET_ID_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_SANITARY_INLET_ID_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_STORM_INLET_ID_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_STORM_INLET_ID_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_AREA_TOTAL_AREA_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_AREA_TOTAL_AREA_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_MANHOLE_BOTTOM_LEVEL_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_MANHOLE_BOTTOM_LEVEL_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_MANHOLE_DIAMETER_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_MANHOLE_DIAMETER_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_MANHOLE_HEIGHT_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_MANHOLE_HEIGHT_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_MANHOLE_NAME_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_MANHOLE_NAME_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_MANHOLE_TOP_LEVEL_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_MANHOLE_TOP_LEVEL_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_CROSS_SECTION_SIZE_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_CROSS_SECTION_SIZE_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_CROSS_SECTION_TYPE_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_CROSS_SECTION_TYPE_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_LENGTH_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_LENGTH_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_MATERIAL_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_MATERIAL_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_NAME_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_NAME_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FIELD_PIPE_SLOPE_ALIAS {
            get {
                return ResourceManager.GetString("LABEL_FIELD_PIPE_SLOPE_ALIAS", resourceCulture);
            }
        }
        
        public static string LABEL_FREE_TEXT {
            get {
                return ResourceManager.GetString("LABEL_FREE_TEXT", resourceCulture);
            }
        }
        
        public static string LABEL_MANHOLE_ATTRIBUTE {
            get {
                return ResourceManager.GetString("LABEL_MANHOLE_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string LABEL_PIPE_ATTRIBUTE {
            get {
                return ResourceManager.GetString("LABEL_PIPE_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string LABEL_STRUCTURE {
            get {
                return ResourceManager.GetString("LABEL_STRUCTURE", resourceCulture);
            }
        }
        
        public static string LABELING_BUILDING_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_BUILDING_LAYER_NAME", resourceCulture);
            }
        }
    }
}
