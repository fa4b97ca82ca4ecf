namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string NODE_ELEMENT_NAME {
            get {
                return ResourceManager.GetString("NODE_ELEMENT_NAME", resourceCulture);
            }
        }
        
        public static string NOT_COMPATIBLE_SANITARY_CONNECTION_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_COMPATIBLE_SANITARY_CONNECTION_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_COMPATIBLE_STORM_CONNECTION_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_COMPATIBLE_STORM_CONNECTION_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_ENOUGH_GEOMETRIES_TO_UPDATE_STUCTURE_GEOMETRY {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_GEOMETRIES_TO_UPDATE_STUCTURE_GEOMETRY", resourceCulture);
            }
        }
        
        public static string NOT_EXISTING_CONNECTION_POINT_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_EXISTING_CONNECTION_POINT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_EXISTING_ELEMENTS_ARE_NOT_TAKEN {
            get {
                return ResourceManager.GetString("NOT_EXISTING_ELEMENTS_ARE_NOT_TAKEN", resourceCulture);
            }
        }
        
        public static string NOT_EXISTING_STORMWATER_TREATMENT_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_EXISTING_STORMWATER_TREATMENT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_LATEST_HE_ENGINE_IS_USED_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_LATEST_HE_ENGINE_IS_USED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE {
            get {
                return ResourceManager.GetString("NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE", resourceCulture);
            }
        }
        
        public static string NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE_IN_GROUP {
            get {
                return ResourceManager.GetString("NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE_IN_GROUP", resourceCulture);
            }
        }
        
        public static string NOT_SPECIFIED_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_SPECIFIED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NOT_UNIQUE_NAME_IN_TABLE_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("NOT_UNIQUE_NAME_IN_TABLE_FEATURE_CLASS", resourceCulture);
            }
        }
        
        public static string OAK_GEODATABASE_CONTAINS_DATA_OF_MORE_THAN_ONE_SCENARIO {
            get {
                return ResourceManager.GetString("OAK_GEODATABASE_CONTAINS_DATA_OF_MORE_THAN_ONE_SCENARIO", resourceCulture);
            }
        }
        
        public static string OAK_GEODATABASE_DOES_NOT_CONTAIN_ALL_TIMESTEPS {
            get {
                return ResourceManager.GetString("OAK_GEODATABASE_DOES_NOT_CONTAIN_ALL_TIMESTEPS", resourceCulture);
            }
        }
        
        public static string OBJECT_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("OBJECT_FEATURE_CLASS", resourceCulture);
            }
        }
        
        public static string OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE {
            get {
                return ResourceManager.GetString("OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE", resourceCulture);
            }
        }
        
        public static string OMITTED {
            get {
                return ResourceManager.GetString("OMITTED", resourceCulture);
            }
        }
        
        public static string ONLINE_PUMP_HAS_NO_BASIN {
            get {
                return ResourceManager.GetString("ONLINE_PUMP_HAS_NO_BASIN", resourceCulture);
            }
        }
        
        public static string OPEN_CHANNEL_EDITOR {
            get {
                return ResourceManager.GetString("OPEN_CHANNEL_EDITOR", resourceCulture);
            }
        }
        
        public static string OPEN_WATER_CHANNEL_CLASS {
            get {
                return ResourceManager.GetString("OPEN_WATER_CHANNEL_CLASS", resourceCulture);
            }
        }
        
        public static string OPENING_HE_MODEL {
            get {
                return ResourceManager.GetString("OPENING_HE_MODEL", resourceCulture);
            }
        }
        
        public static string ORIFICE {
            get {
                return ResourceManager.GetString("ORIFICE", resourceCulture);
            }
        }
        
        public static string ORIFICE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("ORIFICE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string ORIFICE_GROUP_NAME {
            get {
                return ResourceManager.GetString("ORIFICE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string ORIGINAL_DATA_CLASS {
            get {
                return ResourceManager.GetString("ORIGINAL_DATA_CLASS", resourceCulture);
            }
        }
        
        public static string OUTLET {
            get {
                return ResourceManager.GetString("OUTLET", resourceCulture);
            }
        }
        
        public static string OUTLET_CURVE_FULL_TIME {
            get {
                return ResourceManager.GetString("OUTLET_CURVE_FULL_TIME", resourceCulture);
            }
        }
        
        public static string OUTLET_CURVE_HOUR {
            get {
                return ResourceManager.GetString("OUTLET_CURVE_HOUR", resourceCulture);
            }
        }
        
        public static string OUTLET_CURVE_WATER_LEVEL {
            get {
                return ResourceManager.GetString("OUTLET_CURVE_WATER_LEVEL", resourceCulture);
            }
        }
        
        public static string OUTLET_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("OUTLET_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string OUTLET_GROUP_NAME {
            get {
                return ResourceManager.GetString("OUTLET_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string OUTLIERS_FOUND {
            get {
                return ResourceManager.GetString("OUTLIERS_FOUND", resourceCulture);
            }
        }
        
        public static string OUTPUT_DIRECTORY_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("OUTPUT_DIRECTORY_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string OUTPUT_TIMESTEP {
            get {
                return ResourceManager.GetString("OUTPUT_TIMESTEP", resourceCulture);
            }
        }
        
        public static string OUTPUT_TIMESTEP_MUST_BE_AT_LEAST_ONE_SEC {
            get {
                return ResourceManager.GetString("OUTPUT_TIMESTEP_MUST_BE_AT_LEAST_ONE_SEC", resourceCulture);
            }
        }
        
        public static string OVERFLOW {
            get {
                return ResourceManager.GetString("OVERFLOW", resourceCulture);
            }
        }
        
        public static string OVERFLOW_HEIGHT {
            get {
                return ResourceManager.GetString("OVERFLOW_HEIGHT", resourceCulture);
            }
        }
        
        public static string OVERLAP_BOUNDARIES {
            get {
                return ResourceManager.GetString("OVERLAP_BOUNDARIES", resourceCulture);
            }
        }
        
        public static string OVERLAP_BOUNDARY_CONDITIONS {
            get {
                return ResourceManager.GetString("OVERLAP_BOUNDARY_CONDITIONS", resourceCulture);
            }
        }
        
        public static string OVERLAP_BUILDINGS_AND_MEASURES {
            get {
                return ResourceManager.GetString("OVERLAP_BUILDINGS_AND_MEASURES", resourceCulture);
            }
        }
        
        public static string OVERLAP_BUILDINGS_SITE_AREAS {
            get {
                return ResourceManager.GetString("OVERLAP_BUILDINGS_SITE_AREAS", resourceCulture);
            }
        }
        
        public static string OVERLAP_GROUNDCLASS_AREAS {
            get {
                return ResourceManager.GetString("OVERLAP_GROUNDCLASS_AREAS", resourceCulture);
            }
        }
        
        public static string OVERLAP_SPECIAL_RESOLUTION_ZONES {
            get {
                return ResourceManager.GetString("OVERLAP_SPECIAL_RESOLUTION_ZONES", resourceCulture);
            }
        }
        
        public static string PARAMETER_CAN_NOT_BE_EMPTY_TEMPLATE {
            get {
                return ResourceManager.GetString("PARAMETER_CAN_NOT_BE_EMPTY_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PARAMETER_RISK_CLASS {
            get {
                return ResourceManager.GetString("PARAMETER_RISK_CLASS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CATEGORY_AREAS {
            get {
                return ResourceManager.GetString("PARAMETERS_CATEGORY_AREAS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CATEGORY_MODELGENERATION {
            get {
                return ResourceManager.GetString("PARAMETERS_CATEGORY_MODELGENERATION", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CATEGORY_OTHER {
            get {
                return ResourceManager.GetString("PARAMETERS_CATEGORY_OTHER", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CATEGORY_SIMULATION_PARAMETERS {
            get {
                return ResourceManager.GetString("PARAMETERS_CATEGORY_SIMULATION_PARAMETERS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CONTROL_RULES {
            get {
                return ResourceManager.GetString("PARAMETERS_CONTROL_RULES", resourceCulture);
            }
        }
        
        public static string PARAMETERS_CROSS_SECTION_LISTS {
            get {
                return ResourceManager.GetString("PARAMETERS_CROSS_SECTION_LISTS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_DEFAULT_RUNOFF_PARAMETERS {
            get {
                return ResourceManager.GetString("PARAMETERS_DEFAULT_RUNOFF_PARAMETERS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_EVAPORATION {
            get {
                return ResourceManager.GetString("PARAMETERS_EVAPORATION", resourceCulture);
            }
        }
        
        public static string PARAMETERS_EXTRAN {
            get {
                return ResourceManager.GetString("PARAMETERS_EXTRAN", resourceCulture);
            }
        }
        
        public static string PARAMETERS_FLOW_PATTERNS {
            get {
                return ResourceManager.GetString("PARAMETERS_FLOW_PATTERNS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_GROUNDCLASS {
            get {
                return ResourceManager.GetString("PARAMETERS_GROUNDCLASS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_HYSTEM {
            get {
                return ResourceManager.GetString("PARAMETERS_HYSTEM", resourceCulture);
            }
        }
        
        public static string PARAMETERS_KOSTRA {
            get {
                return ResourceManager.GetString("PARAMETERS_KOSTRA", resourceCulture);
            }
        }
        
        public static string PARAMETERS_MODEL_GENERATOR {
            get {
                return ResourceManager.GetString("PARAMETERS_MODEL_GENERATOR", resourceCulture);
            }
        }
        
        public static string PARAMETERS_OTTERKOENIGER {
            get {
                return ResourceManager.GetString("PARAMETERS_OTTERKOENIGER", resourceCulture);
            }
        }
        
        public static string PARAMETERS_POLLUTANTS {
            get {
                return ResourceManager.GetString("PARAMETERS_POLLUTANTS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_RAIN_GAUGES {
            get {
                return ResourceManager.GetString("PARAMETERS_RAIN_GAUGES", resourceCulture);
            }
        }
        
        public static string PARAMETERS_RAIN_RASTER {
            get {
                return ResourceManager.GetString("PARAMETERS_RAIN_RASTER", resourceCulture);
            }
        }
        
        public static string PARAMETERS_RAIN_SERIES {
            get {
                return ResourceManager.GetString("PARAMETERS_RAIN_SERIES", resourceCulture);
            }
        }
        
        public static string PARAMETERS_RUNOFF_PARAMETERS {
            get {
                return ResourceManager.GetString("PARAMETERS_RUNOFF_PARAMETERS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_SEGMENTCLASS {
            get {
                return ResourceManager.GetString("PARAMETERS_SEGMENTCLASS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_SIMULATION_2D {
            get {
                return ResourceManager.GetString("PARAMETERS_SIMULATION_2D", resourceCulture);
            }
        }
        
        public static string PARAMETERS_SOIL_TYPES {
            get {
                return ResourceManager.GetString("PARAMETERS_SOIL_TYPES", resourceCulture);
            }
        }
        
        public static string PARAMETERS_STREETS {
            get {
                return ResourceManager.GetString("PARAMETERS_STREETS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_SUBCATCHMENTS {
            get {
                return ResourceManager.GetString("PARAMETERS_SUBCATCHMENTS", resourceCulture);
            }
        }
        
        public static string PARAMETERS_ZEBEV {
            get {
                return ResourceManager.GetString("PARAMETERS_ZEBEV", resourceCulture);
            }
        }
        
        public static string PARENT_DIRECTORY_FOR_OUTPUT_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("PARENT_DIRECTORY_FOR_OUTPUT_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string PARSING_CSV_FILE {
            get {
                return ResourceManager.GetString("PARSING_CSV_FILE", resourceCulture);
            }
        }
        
        public static string PATH_NAME_CONTAINS_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString("PATH_NAME_CONTAINS_INVALID_CHARACTERS", resourceCulture);
            }
        }
        
        public static string PERFORM_QUESTION {
            get {
                return ResourceManager.GetString("PERFORM_QUESTION", resourceCulture);
            }
        }
        
        public static string PIPE {
            get {
                return ResourceManager.GetString("PIPE", resourceCulture);
            }
        }
        
        public static string PIPE_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("PIPE_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PIPE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("PIPE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string PIPE_FLOW {
            get {
                return ResourceManager.GetString("PIPE_FLOW", resourceCulture);
            }
        }
        
        public static string PIPE_FLOW_SHORT {
            get {
                return ResourceManager.GetString("PIPE_FLOW_SHORT", resourceCulture);
            }
        }
        
        public static string PIPE_GROUP_NAME {
            get {
                return ResourceManager.GetString("PIPE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_HAS_MORE_THAN_ONE_POINT_SOURCE_OF_TYPE_SETTLEMENTTYPE_ASSIGNED {
            get {
                return ResourceManager.GetString("PIPE_HAS_MORE_THAN_ONE_POINT_SOURCE_OF_TYPE_SETTLEMENTTYPE_ASSIGNED", resourceCulture);
            }
        }
        
        public static string PIPE_HAS_NO_GEOMETRY_TEMPLATE {
            get {
                return ResourceManager.GetString("PIPE_HAS_NO_GEOMETRY_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PIPE_INVERT_CHANGE_FROM_FIELD_NAME {
            get {
                return ResourceManager.GetString("PIPE_INVERT_CHANGE_FROM_FIELD_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_INVERT_CHANGE_TO_FIELD_NAME {
            get {
                return ResourceManager.GetString("PIPE_INVERT_CHANGE_TO_FIELD_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_INVERT_DIFFERENCE_FROM_FIELD_NAME {
            get {
                return ResourceManager.GetString("PIPE_INVERT_DIFFERENCE_FROM_FIELD_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_INVERT_DIFFERENCE_TO_FIELD_NAME {
            get {
                return ResourceManager.GetString("PIPE_INVERT_DIFFERENCE_TO_FIELD_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_INVERT_STEP_2_LAYER_NAME {
            get {
                return ResourceManager.GetString("PIPE_INVERT_STEP_2_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_LENGTH {
            get {
                return ResourceManager.GetString("PIPE_LENGTH", resourceCulture);
            }
        }
        
        public static string PIPE_LEVELS {
            get {
                return ResourceManager.GetString("PIPE_LEVELS", resourceCulture);
            }
        }
        
        public static string PIPE_LOSS_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("PIPE_LOSS_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string PIPE_LOSS_GROUP_NAME {
            get {
                return ResourceManager.GetString("PIPE_LOSS_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_LOWER_LEVEL {
            get {
                return ResourceManager.GetString("PIPE_LOWER_LEVEL", resourceCulture);
            }
        }
        
        public static string PIPE_LOWER_LEVEL_SHORT {
            get {
                return ResourceManager.GetString("PIPE_LOWER_LEVEL_SHORT", resourceCulture);
            }
        }
        
        public static string PIPE_UPPER_LEVEL {
            get {
                return ResourceManager.GetString("PIPE_UPPER_LEVEL", resourceCulture);
            }
        }
        
        public static string PIPE_UPPER_LEVEL_SHORT {
            get {
                return ResourceManager.GetString("PIPE_UPPER_LEVEL_SHORT", resourceCulture);
            }
        }
        
        public static string PIPE_VELOCITY {
            get {
                return ResourceManager.GetString("PIPE_VELOCITY", resourceCulture);
            }
        }
        
        public static string PIPE_VELOCITY_SHORT {
            get {
                return ResourceManager.GetString("PIPE_VELOCITY_SHORT", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_EXISTING {
            get {
                return ResourceManager.GetString("PLANNING_STATE_EXISTING", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_FICTICIOUS {
            get {
                return ResourceManager.GetString("PLANNING_STATE_FICTICIOUS", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_FILLED {
            get {
                return ResourceManager.GetString("PLANNING_STATE_FILLED", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_OUT_OF_SERVICE {
            get {
                return ResourceManager.GetString("PLANNING_STATE_OUT_OF_SERVICE", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_PLANNED {
            get {
                return ResourceManager.GetString("PLANNING_STATE_PLANNED", resourceCulture);
            }
        }
        
        public static string PLANNING_STATE_UNKNOWN {
            get {
                return ResourceManager.GetString("PLANNING_STATE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string POINT_FLOW_SOURCE_OF_TYPE_SETTLEMENT_TYPE_ALREADY_EXISTS_FOR_PIPE {
            get {
                return ResourceManager.GetString("POINT_FLOW_SOURCE_OF_TYPE_SETTLEMENT_TYPE_ALREADY_EXISTS_FOR_PIPE", resourceCulture);
            }
        }
        
        public static string POINT_SOURCE_ASSIGNED_TO_WRONG_PIPE_TYPE {
            get {
                return ResourceManager.GetString("POINT_SOURCE_ASSIGNED_TO_WRONG_PIPE_TYPE", resourceCulture);
            }
        }
        
        public static string POINT_SOURCE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("POINT_SOURCE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string POINT_SOURCE_GROUP_NAME {
            get {
                return ResourceManager.GetString("POINT_SOURCE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string POLYGONS_BUILDING_STEP_TEMPLATE {
            get {
                return ResourceManager.GetString("POLYGONS_BUILDING_STEP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string POLYGONS_BUILDING_TEMPLATE {
            get {
                return ResourceManager.GetString("POLYGONS_BUILDING_TEMPLATE", resourceCulture);
            }
        }
        
        public static string POLYON_FEATURES_INTERSECT_EACH_OTHER {
            get {
                return ResourceManager.GetString("POLYON_FEATURES_INTERSECT_EACH_OTHER", resourceCulture);
            }
        }
        
        public static string PREFIX {
            get {
                return ResourceManager.GetString("PREFIX", resourceCulture);
            }
        }
        
        public static string PREPARING_CLIPPING {
            get {
                return ResourceManager.GetString("PREPARING_CLIPPING", resourceCulture);
            }
        }
        
        public static string PREPARING_DATABASE_TO_IMPORT {
            get {
                return ResourceManager.GetString("PREPARING_DATABASE_TO_IMPORT", resourceCulture);
            }
        }
        
        public static string PREPARING_EXPORT_TO_HE7_NATIVE {
            get {
                return ResourceManager.GetString("PREPARING_EXPORT_TO_HE7_NATIVE", resourceCulture);
            }
        }
        
        public static string PREPARING_IMPORT_FROM_HE7_NATIVE {
            get {
                return ResourceManager.GetString("PREPARING_IMPORT_FROM_HE7_NATIVE", resourceCulture);
            }
        }
        
        public static string PRESSURIZED_COVER {
            get {
                return ResourceManager.GetString("PRESSURIZED_COVER", resourceCulture);
            }
        }
        
        public static string PROCESS_ERROR {
            get {
                return ResourceManager.GetString("PROCESS_ERROR", resourceCulture);
            }
        }
        
        public static string PROCESS_HAS_REPORTED_SPATIAL_MESSAGE_TEMPLATE {
            get {
                return ResourceManager.GetString("PROCESS_HAS_REPORTED_SPATIAL_MESSAGE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string PROFILE_HEIGHT {
            get {
                return ResourceManager.GetString("PROFILE_HEIGHT", resourceCulture);
            }
        }
        
        public static string PROFILE_MANHOLE_IDS {
            get {
                return ResourceManager.GetString("PROFILE_MANHOLE_IDS", resourceCulture);
            }
        }
        
        public static string PROFILE_MANHOLE_LENGTH {
            get {
                return ResourceManager.GetString("PROFILE_MANHOLE_LENGTH", resourceCulture);
            }
        }
        
        public static string PROFILE_MANHOLE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("PROFILE_MANHOLE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string PROFILE_PIPE_ID {
            get {
                return ResourceManager.GetString("PROFILE_PIPE_ID", resourceCulture);
            }
        }
        
        public static string PROFILE_PIPE_LEVELS {
            get {
                return ResourceManager.GetString("PROFILE_PIPE_LEVELS", resourceCulture);
            }
        }
        
        public static string PROFILE_PIPE_ROUGHNESS {
            get {
                return ResourceManager.GetString("PROFILE_PIPE_ROUGHNESS", resourceCulture);
            }
        }
        
        public static string PROFILE_PIPE_SLOPE {
            get {
                return ResourceManager.GetString("PROFILE_PIPE_SLOPE", resourceCulture);
            }
        }
        
        public static string PROFILE_TYPE_AVERAGE_DEPTH {
            get {
                return ResourceManager.GetString("PROFILE_TYPE_AVERAGE_DEPTH", resourceCulture);
            }
        }
        
        public static string PROFILE_TYPE_LENGTH {
            get {
                return ResourceManager.GetString("PROFILE_TYPE_LENGTH", resourceCulture);
            }
        }
        
        public static string PROFILE_TYPE_WIDTH_HEIGHT {
            get {
                return ResourceManager.GetString("PROFILE_TYPE_WIDTH_HEIGHT", resourceCulture);
            }
        }
        
        public static string PROFILE_WIDTH {
            get {
                return ResourceManager.GetString("PROFILE_WIDTH", resourceCulture);
            }
        }
        
        public static string PROGRESS_ASSIGNING_MANHOLES_TO_INLETS {
            get {
                return ResourceManager.GetString("PROGRESS_ASSIGNING_MANHOLES_TO_INLETS", resourceCulture);
            }
        }
        
        public static string PROGRESS_DESCRIPTION_BACKUP {
            get {
                return ResourceManager.GetString("PROGRESS_DESCRIPTION_BACKUP", resourceCulture);
            }
        }
        
        public static string PROGRESS_DESCRIPTION_BUFFERING {
            get {
                return ResourceManager.GetString("PROGRESS_DESCRIPTION_BUFFERING", resourceCulture);
            }
        }
        
        public static string PROGRESS_DESCRIPTION_CLIPPING {
            get {
                return ResourceManager.GetString("PROGRESS_DESCRIPTION_CLIPPING", resourceCulture);
            }
        }
        
        public static string PROGRESS_DESCRIPTION_EXPLODING {
            get {
                return ResourceManager.GetString("PROGRESS_DESCRIPTION_EXPLODING", resourceCulture);
            }
        }
        
        public static string PROGRESS_DESCRIPTION_WRITING {
            get {
                return ResourceManager.GetString("PROGRESS_DESCRIPTION_WRITING", resourceCulture);
            }
        }
        
        public static string PROGRESS_EXPORTING_IMAGES {
            get {
                return ResourceManager.GetString("PROGRESS_EXPORTING_IMAGES", resourceCulture);
            }
        }
        
        public static string PROGRESS_LOADING_RESULT_LAYERS {
            get {
                return ResourceManager.GetString("PROGRESS_LOADING_RESULT_LAYERS", resourceCulture);
            }
        }
        
        public static string PROGRESS_MAKING_MOVIE {
            get {
                return ResourceManager.GetString("PROGRESS_MAKING_MOVIE", resourceCulture);
            }
        }
        
        public static string PROGRESS_TITLE_CLIPING_AT_BOUNDARY {
            get {
                return ResourceManager.GetString("PROGRESS_TITLE_CLIPING_AT_BOUNDARY", resourceCulture);
            }
        }
        
        public static string PROGRESS_TITLE_EXPORT {
            get {
                return ResourceManager.GetString("PROGRESS_TITLE_EXPORT", resourceCulture);
            }
        }
        
        public static string PROGRESS_TITLE_RESTORING_FROM_BACKUP {
            get {
                return ResourceManager.GetString("PROGRESS_TITLE_RESTORING_FROM_BACKUP", resourceCulture);
            }
        }
        
        public static string PUMP {
            get {
                return ResourceManager.GetString("PUMP", resourceCulture);
            }
        }
        
        public static string PUMP_CURVE_LEVEL {
            get {
                return ResourceManager.GetString("PUMP_CURVE_LEVEL", resourceCulture);
            }
        }
        
        public static string PUMP_CURVE_MAX_LEVEL {
            get {
                return ResourceManager.GetString("PUMP_CURVE_MAX_LEVEL", resourceCulture);
            }
        }
        
        public static string PUMP_CURVE_MIN_LEVEL {
            get {
                return ResourceManager.GetString("PUMP_CURVE_MIN_LEVEL", resourceCulture);
            }
        }
        
        public static string PUMP_CURVE_OUTPUT {
            get {
                return ResourceManager.GetString("PUMP_CURVE_OUTPUT", resourceCulture);
            }
        }
        
        public static string PUMP_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("PUMP_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string PUMP_GROUP_NAME {
            get {
                return ResourceManager.GetString("PUMP_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string PUMP_LEVEL_IS_OUT_CONTROL_ONES {
            get {
                return ResourceManager.GetString("PUMP_LEVEL_IS_OUT_CONTROL_ONES", resourceCulture);
            }
        }
        
        public static string PUMP_WATERLEVEL_DIFFERENCE {
            get {
                return ResourceManager.GetString("PUMP_WATERLEVEL_DIFFERENCE", resourceCulture);
            }
        }
        
        public static string Q_CONTROLLER {
            get {
                return ResourceManager.GetString("Q_CONTROLLER", resourceCulture);
            }
        }
        
        public static string Q_CONTROLLER_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("Q_CONTROLLER_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string Q_CONTROLLER_GROUP_NAME {
            get {
                return ResourceManager.GetString("Q_CONTROLLER_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string QUESTION_ASSIGNMENT_CAN_CREATE_FAULTY_CONNECTIONS_PROCEED {
            get {
                return ResourceManager.GetString("QUESTION_ASSIGNMENT_CAN_CREATE_FAULTY_CONNECTIONS_PROCEED", resourceCulture);
            }
        }
        
        public static string QUESTION_DATASET_EXISTS_OVERWRITE {
            get {
                return ResourceManager.GetString("QUESTION_DATASET_EXISTS_OVERWRITE", resourceCulture);
            }
        }
        
        public static string QUESTION_DIRECTORY_EXISTS_OVERWRITE {
            get {
                return ResourceManager.GetString("QUESTION_DIRECTORY_EXISTS_OVERWRITE", resourceCulture);
            }
        }
        
        public static string QUESTION_DO_YOU_WANT_DELETE_VERTICES {
            get {
                return ResourceManager.GetString("QUESTION_DO_YOU_WANT_DELETE_VERTICES", resourceCulture);
            }
        }
        
        public static string QUESTION_FILE_EXISTS_OVERWRITE {
            get {
                return ResourceManager.GetString("QUESTION_FILE_EXISTS_OVERWRITE", resourceCulture);
            }
        }
        
        public static string QUESTION_FOR_CONTINUE {
            get {
                return ResourceManager.GetString("QUESTION_FOR_CONTINUE", resourceCulture);
            }
        }
        
        public static string QUESTION_FOR_CONVERTING_CROSS_SECTION {
            get {
                return ResourceManager.GetString("QUESTION_FOR_CONVERTING_CROSS_SECTION", resourceCulture);
            }
        }
        
        public static string QUESTION_FOR_EXPORT_ONLY_CONVERTED_CROSS_SECTION {
            get {
                return ResourceManager.GetString("QUESTION_FOR_EXPORT_ONLY_CONVERTED_CROSS_SECTION", resourceCulture);
            }
        }
        
        public static string QUESTION_FOR_KEEP_EXISTING_CONNECTIONS {
            get {
                return ResourceManager.GetString("QUESTION_FOR_KEEP_EXISTING_CONNECTIONS", resourceCulture);
            }
        }
    }
}
