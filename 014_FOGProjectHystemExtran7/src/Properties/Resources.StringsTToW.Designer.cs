namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string TEXT_VERTICAL_ALIGN_TOP {
            get {
                return ResourceManager.GetString("TEXT_VERTICAL_ALIGN_TOP", resourceCulture);
            }
        }
        
        public static string TEXT_YES {
            get {
                return ResourceManager.GetString("TEXT_YES", resourceCulture);
            }
        }
        
        public static string THE_FOLLOWING_FILES_ARE_MISSING_FOR_THIS_OPERATION {
            get {
                return ResourceManager.GetString("THE_FOLLOWING_FILES_ARE_MISSING_FOR_THIS_OPERATION", resourceCulture);
            }
        }
        
        public static string THE_ROUGHNESS_MUST_BE_MORE_THAN_0_1 {
            get {
                return ResourceManager.GetString("THE_ROUGHNESS_MUST_BE_MORE_THAN_0_1", resourceCulture);
            }
        }
        
        public static string THE_ROUGHNESS_MUST_BE_MORE_THAN_10 {
            get {
                return ResourceManager.GetString("THE_ROUGHNESS_MUST_BE_MORE_THAN_10", resourceCulture);
            }
        }
        
        public static string THE_SECOND_ROUGHNESS_MUST_BE_MORE_THAN_0_1 {
            get {
                return ResourceManager.GetString("THE_SECOND_ROUGHNESS_MUST_BE_MORE_THAN_0_1", resourceCulture);
            }
        }
        
        public static string THE_SECOND_ROUGHNESS_MUST_BE_MORE_THAN_10 {
            get {
                return ResourceManager.GetString("THE_SECOND_ROUGHNESS_MUST_BE_MORE_THAN_10", resourceCulture);
            }
        }
        
        public static string THERE_ARE_STILL_ELEMENTS_ASSIGNED {
            get {
                return ResourceManager.GetString("THERE_ARE_STILL_ELEMENTS_ASSIGNED", resourceCulture);
            }
        }
        
        public static string THERE_ARE_STILL_SOURCE_OBJECTS_CONNECTED_WHILE_INACTIVE {
            get {
                return ResourceManager.GetString("THERE_ARE_STILL_SOURCE_OBJECTS_CONNECTED_WHILE_INACTIVE", resourceCulture);
            }
        }
        
        public static string THROTTLE {
            get {
                return ResourceManager.GetString("THROTTLE", resourceCulture);
            }
        }
        
        public static string THROTTLE_CURVE_FLOW {
            get {
                return ResourceManager.GetString("THROTTLE_CURVE_FLOW", resourceCulture);
            }
        }
        
        public static string THROTTLE_CURVE_LEVEL {
            get {
                return ResourceManager.GetString("THROTTLE_CURVE_LEVEL", resourceCulture);
            }
        }
        
        public static string THROTTLE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("THROTTLE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string THROTTLE_GROUP_NAME {
            get {
                return ResourceManager.GetString("THROTTLE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string THROTTLE_RUNOFF {
            get {
                return ResourceManager.GetString("THROTTLE_RUNOFF", resourceCulture);
            }
        }
        
        public static string THROTTLE_WATERLEVEL_DIFFERENCE {
            get {
                return ResourceManager.GetString("THROTTLE_WATERLEVEL_DIFFERENCE", resourceCulture);
            }
        }
        
        public static string TIME {
            get {
                return ResourceManager.GetString("TIME", resourceCulture);
            }
        }
        
        public static string TIME_WITH_SEDIMENTATION {
            get {
                return ResourceManager.GetString("TIME_WITH_SEDIMENTATION", resourceCulture);
            }
        }
        
        public static string TITLE_MANHOLE_LEVELS_BELOW_PIPE_LEVELS {
            get {
                return ResourceManager.GetString("TITLE_MANHOLE_LEVELS_BELOW_PIPE_LEVELS", resourceCulture);
            }
        }
        
        public static string TITLE_PIPE_LEVELS_BELOW_MANHOLE_LEVELS {
            get {
                return ResourceManager.GetString("TITLE_PIPE_LEVELS_BELOW_MANHOLE_LEVELS", resourceCulture);
            }
        }
        
        public static string TO_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("TO_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string TOLERANCE {
            get {
                return ResourceManager.GetString("TOLERANCE", resourceCulture);
            }
        }
        
        public static string TOO_MANY_CONNECTION_FOR_AREA_RUNOFF_SOURCE_TEMPLATE {
            get {
                return ResourceManager.GetString("TOO_MANY_CONNECTION_FOR_AREA_RUNOFF_SOURCE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string TOO_MANY_CONNECTION_FOR_CATCHMENT_TEMPLATE {
            get {
                return ResourceManager.GetString("TOO_MANY_CONNECTION_FOR_CATCHMENT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string TOO_MANY_CONNECTION_FOR_POINT_RUNOFF_SOURCE_TEMPLATE {
            get {
                return ResourceManager.GetString("TOO_MANY_CONNECTION_FOR_POINT_RUNOFF_SOURCE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string TOO_MANY_ERRORS_TEMPLATE {
            get {
                return ResourceManager.GetString("TOO_MANY_ERRORS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string TOO_MANY_IMPORT_WARNINGS_TEMPLATE {
            get {
                return ResourceManager.GetString("TOO_MANY_IMPORT_WARNINGS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string TOOL_ONLY_APPLICABLE_FOR_POLYGONS_AND_POLYLINES {
            get {
                return ResourceManager.GetString("TOOL_ONLY_APPLICABLE_FOR_POLYGONS_AND_POLYLINES", resourceCulture);
            }
        }
        
        public static string TOOLS_MENU {
            get {
                return ResourceManager.GetString("TOOLS_MENU", resourceCulture);
            }
        }
        
        public static string TOPOLOGY_ERROR_FIXING_PRIOITY {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_FIXING_PRIOITY", resourceCulture);
            }
        }
        
        public static string TOPOLOGY_GROUP_BUILDINGS_AND_MEASURES {
            get {
                return ResourceManager.GetString("TOPOLOGY_GROUP_BUILDINGS_AND_MEASURES", resourceCulture);
            }
        }
        
        public static string TOTAL_AREA {
            get {
                return ResourceManager.GetString("TOTAL_AREA", resourceCulture);
            }
        }
        
        public static string TOTAL_FEATURES {
            get {
                return ResourceManager.GetString("TOTAL_FEATURES", resourceCulture);
            }
        }
        
        public static string TOTAL_PERCENT_EXCEEDS_100 {
            get {
                return ResourceManager.GetString("TOTAL_PERCENT_EXCEEDS_100", resourceCulture);
            }
        }
        
        public static string TRANSFER_SETTLEMENT_TYPE_CONCEPT_FROM_POINT_SOURCE_TO_PIPE {
            get {
                return ResourceManager.GetString("TRANSFER_SETTLEMENT_TYPE_CONCEPT_FROM_POINT_SOURCE_TO_PIPE", resourceCulture);
            }
        }
        
        public static string TRANSLATE_DATABASE_TO_GERMAN_TASK_NAME {
            get {
                return ResourceManager.GetString("TRANSLATE_DATABASE_TO_GERMAN_TASK_NAME", resourceCulture);
            }
        }
        
        public static string TRENCH_DISCRETISATION {
            get {
                return ResourceManager.GetString("TRENCH_DISCRETISATION", resourceCulture);
            }
        }
        
        public static string TRENCH_END_ELEVATION {
            get {
                return ResourceManager.GetString("TRENCH_END_ELEVATION", resourceCulture);
            }
        }
        
        public static string TRENCH_START_ELEVATION {
            get {
                return ResourceManager.GetString("TRENCH_START_ELEVATION", resourceCulture);
            }
        }
        
        public static string TRENCH_TOOL_COMMAND {
            get {
                return ResourceManager.GetString("TRENCH_TOOL_COMMAND", resourceCulture);
            }
        }
        
        public static string TRENCH_WIDTH {
            get {
                return ResourceManager.GetString("TRENCH_WIDTH", resourceCulture);
            }
        }
        
        public static string UNDO_REDO_AUTOMATIC_ASSIGNMENT {
            get {
                return ResourceManager.GetString("UNDO_REDO_AUTOMATIC_ASSIGNMENT", resourceCulture);
            }
        }
        
        public static string UNIT_ACCUMULATION_RATE {
            get {
                return ResourceManager.GetString("UNIT_ACCUMULATION_RATE", resourceCulture);
            }
        }
        
        public static string UNIT_CBM {
            get {
                return ResourceManager.GetString("UNIT_CBM", resourceCulture);
            }
        }
        
        public static string UNIT_CONCENTRATION {
            get {
                return ResourceManager.GetString("UNIT_CONCENTRATION", resourceCulture);
            }
        }
        
        public static string UNIT_EROSION_RATE {
            get {
                return ResourceManager.GetString("UNIT_EROSION_RATE", resourceCulture);
            }
        }
        
        public static string UNIT_MM {
            get {
                return ResourceManager.GetString("UNIT_MM", resourceCulture);
            }
        }
        
        public static string UNIT_POLLUTION_POTENTIAL {
            get {
                return ResourceManager.GetString("UNIT_POLLUTION_POTENTIAL", resourceCulture);
            }
        }
        
        public static string UNKNOWN {
            get {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }
        
        public static string UNKNOWN_RESULT_TYPE_TEMPLATE {
            get {
                return ResourceManager.GetString("UNKNOWN_RESULT_TYPE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string UNSPECIFIED_SEWER_TYPE {
            get {
                return ResourceManager.GetString("UNSPECIFIED_SEWER_TYPE", resourceCulture);
            }
        }
        
        public static string UPDATE_CATCHMENT {
            get {
                return ResourceManager.GetString("UPDATE_CATCHMENT", resourceCulture);
            }
        }
        
        public static string UPDATE_OLD_AREA_TYPES {
            get {
                return ResourceManager.GetString("UPDATE_OLD_AREA_TYPES", resourceCulture);
            }
        }
        
        public static string UPDATE_PIPE_DIMENSIONS_COMMAND {
            get {
                return ResourceManager.GetString("UPDATE_PIPE_DIMENSIONS_COMMAND", resourceCulture);
            }
        }
        
        public static string UPDATE_PIPE_LENGTH_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_PIPE_LENGTH_QUESTION", resourceCulture);
            }
        }
        
        public static string UPDATE_TO_HE79_EVAPORATION_CONCEPT {
            get {
                return ResourceManager.GetString("UPDATE_TO_HE79_EVAPORATION_CONCEPT", resourceCulture);
            }
        }
        
        public static string UPDATE_VIRTUAL_AREA_GEOMETRIES {
            get {
                return ResourceManager.GetString("UPDATE_VIRTUAL_AREA_GEOMETRIES", resourceCulture);
            }
        }
        
        public static string UPDATING_CONNECTION_LINES {
            get {
                return ResourceManager.GetString("UPDATING_CONNECTION_LINES", resourceCulture);
            }
        }
        
        public static string VALDIATOR_COUPLING_MAY_NOT_BE_OUTLET {
            get {
                return ResourceManager.GetString("VALDIATOR_COUPLING_MAY_NOT_BE_OUTLET", resourceCulture);
            }
        }
        
        public static string VALDIATOR_OUTLET_MAY_NOT_BE_COUPLING_ENABLED {
            get {
                return ResourceManager.GetString("VALDIATOR_OUTLET_MAY_NOT_BE_COUPLING_ENABLED", resourceCulture);
            }
        }
        
        public static string VALIDATING_NAMES {
            get {
                return ResourceManager.GetString("VALIDATING_NAMES", resourceCulture);
            }
        }
        
        public static string VALIDATION_INSIDE_BUILDINGS {
            get {
                return ResourceManager.GetString("VALIDATION_INSIDE_BUILDINGS", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_2D_BUILDINGS_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_2D_BUILDINGS_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_2D_COUPLING_MANHOLE_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_2D_COUPLING_MANHOLE_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_BREAKLINES_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_BREAKLINES_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_BUILDINGS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_BUILDINGS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_COUPLING_MANHOLE_WITHIN_2D_BUILDING {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_COUPLING_MANHOLE_WITHIN_2D_BUILDING", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_GREENS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_GREENS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_INLET_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_INLET_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_INLET_WITHIN_2D_BUILDING {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_INLET_WITHIN_2D_BUILDING", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_MEASURES_NOT_WITHIN_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_MEASURES_NOT_WITHIN_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_ROADS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1 {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_ROADS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_SPECIAL_RESOLUTION_ZONES_NOT_WITHIN_MODEL_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_SPECIAL_RESOLUTION_ZONES_NOT_WITHIN_MODEL_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATION_LAYER_WATERS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1 {
            get {
                return ResourceManager.GetString("VALIDATION_LAYER_WATERS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1", resourceCulture);
            }
        }
        
        public static string VALIDATION_OUTSIDE_BOUNDARY {
            get {
                return ResourceManager.GetString("VALIDATION_OUTSIDE_BOUNDARY", resourceCulture);
            }
        }
        
        public static string VALIDATOR_2D_BUILDING_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("VALIDATOR_2D_BUILDING_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string VALIDATOR_BASIN_INITIAL_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_BASIN_INITIAL_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_BASIN_MAX_WATER_LEVEL_ABOVE_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("VALIDATOR_BASIN_MAX_WATER_LEVEL_ABOVE_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string VALIDATOR_BASIN_MIN_WATER_LEVEL_BELOW_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("VALIDATOR_BASIN_MIN_WATER_LEVEL_BELOW_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CHAMBER_LEVEL_ABOVE_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CHAMBER_LEVEL_ABOVE_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CHAMBER_LEVEL_ABOVE_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CHAMBER_LEVEL_ABOVE_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CHAMBER_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CHAMBER_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CHAMBER_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CHAMBER_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CREST_LEVEL_ABOVE_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CREST_LEVEL_ABOVE_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CREST_LEVEL_ABOVE_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CREST_LEVEL_ABOVE_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CREST_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CREST_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_CREST_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_CREST_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_INFLOW_CAPACITY_SURFACE_AREA {
            get {
                return ResourceManager.GetString("VALIDATOR_INFLOW_CAPACITY_SURFACE_AREA", resourceCulture);
            }
        }
        
        public static string VALIDATOR_INVALID_CONNECTIONS {
            get {
                return ResourceManager.GetString("VALIDATOR_INVALID_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_MANHOLE_PRESSURE_TIGHT_AND_COUPLING {
            get {
                return ResourceManager.GetString("VALIDATOR_MANHOLE_PRESSURE_TIGHT_AND_COUPLING", resourceCulture);
            }
        }
        
        public static string VALIDATOR_MANHOLES_MISSING_PIPES {
            get {
                return ResourceManager.GetString("VALIDATOR_MANHOLES_MISSING_PIPES", resourceCulture);
            }
        }
        
        public static string VALIDATOR_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS {
            get {
                return ResourceManager.GetString("VALIDATOR_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_MORE_THAN_ONE_UPSTREAM_PIPE {
            get {
                return ResourceManager.GetString("VALIDATOR_MORE_THAN_ONE_UPSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_NO_COUPING_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_NO_COUPING_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_NOT_UNIQUE_BOUNDARY_ID {
            get {
                return ResourceManager.GetString("VALIDATOR_NOT_UNIQUE_BOUNDARY_ID", resourceCulture);
            }
        }
        
        public static string VALIDATOR_NOT_UNIQUE_INLET_ID {
            get {
                return ResourceManager.GetString("VALIDATOR_NOT_UNIQUE_INLET_ID", resourceCulture);
            }
        }
        
        public static string VALIDATOR_NOT_UNIQUE_MEASURE_ID {
            get {
                return ResourceManager.GetString("VALIDATOR_NOT_UNIQUE_MEASURE_ID", resourceCulture);
            }
        }
        
        public static string VALIDATOR_ORIFICE_BOTTOM_LINE_ABOVE_MANHOLE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("VALIDATOR_ORIFICE_BOTTOM_LINE_ABOVE_MANHOLE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PARALLEL_PIPES {
            get {
                return ResourceManager.GetString("VALIDATOR_PARALLEL_PIPES", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_AND_CROSS_SECTION_HEIGHTWIDTH {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_AND_CROSS_SECTION_HEIGHTWIDTH", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_FROM_AND_TO_MANHOLES_ARE_EQUAL {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_FROM_AND_TO_MANHOLES_ARE_EQUAL", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_INVERT_STEP {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_INVERT_STEP", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_INVERT_STEP_DOWN {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_INVERT_STEP_DOWN", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_INVERT_STEP_UP {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_INVERT_STEP_UP", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPE_TYPE_CHANGE {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPE_TYPE_CHANGE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPES_MISSING_MANHOLES {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPES_MISSING_MANHOLES", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPES_WITH_NO_RAINGAUGE_ASSIGNED {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPES_WITH_NO_RAINGAUGE_ASSIGNED", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PIPES_WITHOUT_FROM_TO_LEVELS {
            get {
                return ResourceManager.GetString("VALIDATOR_PIPES_WITHOUT_FROM_TO_LEVELS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PUMP_INCONSISTENT_LEVELS {
            get {
                return ResourceManager.GetString("VALIDATOR_PUMP_INCONSISTENT_LEVELS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_PUMP_START_STOP_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_PUMP_START_STOP_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_START_STOP_PUMP_LEVEL_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_START_STOP_PUMP_LEVEL_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_SUBNETWORKS {
            get {
                return ResourceManager.GetString("VALIDATOR_SUBNETWORKS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_SUBNETWORKS_MISSING_OUTLETS {
            get {
                return ResourceManager.GetString("VALIDATOR_SUBNETWORKS_MISSING_OUTLETS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_INCONSISTENT_LEVELS {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_INCONSISTENT_LEVELS", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_MAX_LEVEL_ABOVE_LOWER_PIPE {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_MAX_LEVEL_ABOVE_LOWER_PIPE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_MAX_LEVEL_ABOVE_UPPER_PIPE {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_MAX_LEVEL_ABOVE_UPPER_PIPE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_MIN_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_MIN_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_MIN_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_MIN_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE {
            get {
                return ResourceManager.GetString("VALIDATOR_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string VALIDATOR_WEIR_CREST_LEVEL_ABOVE_CHAMBER_LEVEL {
            get {
                return ResourceManager.GetString("VALIDATOR_WEIR_CREST_LEVEL_ABOVE_CHAMBER_LEVEL", resourceCulture);
            }
        }
        
        public static string VALUE_IS_SHAPE_LENGTH {
            get {
                return ResourceManager.GetString("VALUE_IS_SHAPE_LENGTH", resourceCulture);
            }
        }
        
        public static string VALUE_MUST_BE_GREATER_OR_EQUAL {
            get {
                return ResourceManager.GetString("VALUE_MUST_BE_GREATER_OR_EQUAL", resourceCulture);
            }
        }
        
        public static string VALUE_MUST_BE_IN_THE_RANGE {
            get {
                return ResourceManager.GetString("VALUE_MUST_BE_IN_THE_RANGE", resourceCulture);
            }
        }
        
        public static string VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE {
            get {
                return ResourceManager.GetString("VALUE_NOT_DEFINED_IN_LINE_WITH_OID_TEMPLATE", resourceCulture);
            }
        }
        
        public static string VALUE_NOT_IN_RANGE_0_99 {
            get {
                return ResourceManager.GetString("VALUE_NOT_IN_RANGE_0_99", resourceCulture);
            }
        }
        
        public static string VALVE {
            get {
                return ResourceManager.GetString("VALVE", resourceCulture);
            }
        }
        
        public static string VALVE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("VALVE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string VALVE_GROUP_NAME {
            get {
                return ResourceManager.GetString("VALVE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string VELOCITY {
            get {
                return ResourceManager.GetString("VELOCITY", resourceCulture);
            }
        }
        
        public static string VERY_HIGH {
            get {
                return ResourceManager.GetString("VERY_HIGH", resourceCulture);
            }
        }
        
        public static string VIRTUAL_AREA_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("VIRTUAL_AREA_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string VIRTUAL_AREA_GROUP_NAME {
            get {
                return ResourceManager.GetString("VIRTUAL_AREA_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string VOLUME {
            get {
                return ResourceManager.GetString("VOLUME", resourceCulture);
            }
        }
        
        public static string VOLUME_INFILTRATION {
            get {
                return ResourceManager.GetString("VOLUME_INFILTRATION", resourceCulture);
            }
        }
        
        public static string VOLUME_SWALE {
            get {
                return ResourceManager.GetString("VOLUME_SWALE", resourceCulture);
            }
        }
        
        public static string VOLUME_THROTTLE_RUNOFF {
            get {
                return ResourceManager.GetString("VOLUME_THROTTLE_RUNOFF", resourceCulture);
            }
        }
        
        public static string VOLUME1 {
            get {
                return ResourceManager.GetString("VOLUME1", resourceCulture);
            }
        }
        
        public static string VOR_EXTRAN_SIMULATION_TYPE {
            get {
                return ResourceManager.GetString("VOR_EXTRAN_SIMULATION_TYPE", resourceCulture);
            }
        }
        
        public static string VOR_SIMULATION_TYPE {
            get {
                return ResourceManager.GetString("VOR_SIMULATION_TYPE", resourceCulture);
            }
        }
        
        public static string WARNING_2D_BUILDING_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("WARNING_2D_BUILDING_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID {
            get {
                return ResourceManager.GetString("WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID", resourceCulture);
            }
        }
    }
}
