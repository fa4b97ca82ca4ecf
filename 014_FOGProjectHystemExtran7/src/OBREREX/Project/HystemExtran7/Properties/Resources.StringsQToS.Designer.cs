namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string QUESTION_FOR_SAVE_CROSSING_SECTIONS_BEFORE_EXPORT {
            get {
                return ResourceManager.GetString("QUESTION_FOR_SAVE_CROSSING_SECTIONS_BEFORE_EXPORT", resourceCulture);
            }
        }
        
        public static string QUESTION_FOR_SAVE_CROSSING_SECTIONS_BEFORE_IMPORT {
            get {
                return ResourceManager.GetString("QUESTION_FOR_SAVE_CROSSING_SECTIONS_BEFORE_IMPORT", resourceCulture);
            }
        }
        
        public static string QUESTION_IS_2D_MODEL_DIR {
            get {
                return ResourceManager.GetString("QUESTION_IS_2D_MODEL_DIR", resourceCulture);
            }
        }
        
        public static string QUESTION_IS_2D_RESULT_DIR {
            get {
                return ResourceManager.GetString("QUESTION_IS_2D_RESULT_DIR", resourceCulture);
            }
        }
        
        public static string QUESTION_KILL_HEADER {
            get {
                return ResourceManager.GetString("QUESTION_KILL_HEADER", resourceCulture);
            }
        }
        
        public static string QUESTION_KILL_RUNNING_PROCESS {
            get {
                return ResourceManager.GetString("QUESTION_KILL_RUNNING_PROCESS", resourceCulture);
            }
        }
        
        public static string QUESTION_LOAD_MODEL {
            get {
                return ResourceManager.GetString("QUESTION_LOAD_MODEL", resourceCulture);
            }
        }
        
        public static string QUESTION_LOAD_RESULTS {
            get {
                return ResourceManager.GetString("QUESTION_LOAD_RESULTS", resourceCulture);
            }
        }
        
        public static string RAIN_CURVE_RAIN {
            get {
                return ResourceManager.GetString("RAIN_CURVE_RAIN", resourceCulture);
            }
        }
        
        public static string RAIN_FLOW_LIMITATION_MUST_BE_POSITIVE {
            get {
                return ResourceManager.GetString("RAIN_FLOW_LIMITATION_MUST_BE_POSITIVE", resourceCulture);
            }
        }
        
        public static string RAIN_MANAGER_COMMAND {
            get {
                return ResourceManager.GetString("RAIN_MANAGER_COMMAND", resourceCulture);
            }
        }
        
        public static string RAIN_SERIES_DOES_NOT_CORRESPOND_TO_MODEL {
            get {
                return ResourceManager.GetString("RAIN_SERIES_DOES_NOT_CORRESPOND_TO_MODEL", resourceCulture);
            }
        }
        
        public static string RAIN_SERIES_FILE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("RAIN_SERIES_FILE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string RAINGAUGE_GENERATED_DURING_EXPORT {
            get {
                return ResourceManager.GetString("RAINGAUGE_GENERATED_DURING_EXPORT", resourceCulture);
            }
        }
        
        public static string RAINGAUGES_ASSIGNED_FROM_AREAS {
            get {
                return ResourceManager.GetString("RAINGAUGES_ASSIGNED_FROM_AREAS", resourceCulture);
            }
        }
        
        public static string RAINGAUGES_AT_SAME_POSITION_NOT_USED_IN_ASSIGNMENTS_TEMPLATE {
            get {
                return ResourceManager.GetString("RAINGAUGES_AT_SAME_POSITION_NOT_USED_IN_ASSIGNMENTS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string RAINRASTER_GROUP_NAME {
            get {
                return ResourceManager.GetString("RAINRASTER_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string RAINRASTER_LAYER_NAME {
            get {
                return ResourceManager.GetString("RAINRASTER_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string RASTER_LAYERS_DO_NOT_EXIST {
            get {
                return ResourceManager.GetString("RASTER_LAYERS_DO_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string READING_FROM_RASTER_PROGRESS {
            get {
                return ResourceManager.GetString("READING_FROM_RASTER_PROGRESS", resourceCulture);
            }
        }
        
        public static string READY {
            get {
                return ResourceManager.GetString("READY", resourceCulture);
            }
        }
        
        public static string READY_CLIPPING_ELEVATION_DATA {
            get {
                return ResourceManager.GetString("READY_CLIPPING_ELEVATION_DATA", resourceCulture);
            }
        }
        
        public static string REASSIGN_MANUALLY_TOOL {
            get {
                return ResourceManager.GetString("REASSIGN_MANUALLY_TOOL", resourceCulture);
            }
        }
        
        public static string REFERENCE_DOES_NOT_EXIST_ERROR {
            get {
                return ResourceManager.GetString("REFERENCE_DOES_NOT_EXIST_ERROR", resourceCulture);
            }
        }
        
        public static string REMOVE_BREAKLINES_CLOSE_TO_BUILDINGS_MEASURES_COMMAND {
            get {
                return ResourceManager.GetString("REMOVE_BREAKLINES_CLOSE_TO_BUILDINGS_MEASURES_COMMAND", resourceCulture);
            }
        }
        
        public static string REMOVE_INNER_RINGS_COMMAND {
            get {
                return ResourceManager.GetString("REMOVE_INNER_RINGS_COMMAND", resourceCulture);
            }
        }
        
        public static string REREAD_RESULTS {
            get {
                return ResourceManager.GetString("REREAD_RESULTS", resourceCulture);
            }
        }
        
        public static string RESET_INFILTRATION_TASK_NAME {
            get {
                return ResourceManager.GetString("RESET_INFILTRATION_TASK_NAME", resourceCulture);
            }
        }
        
        public static string RESIDUAL_VOLUME {
            get {
                return ResourceManager.GetString("RESIDUAL_VOLUME", resourceCulture);
            }
        }
        
        public static string RESTORE_FROM_BACKUP {
            get {
                return ResourceManager.GetString("RESTORE_FROM_BACKUP", resourceCulture);
            }
        }
        
        public static string RESULT_DB_WITH_WAVE {
            get {
                return ResourceManager.GetString("RESULT_DB_WITH_WAVE", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_2D_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_2D_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_DRY_WEATER_WATER_LEVEL_ABOVE_BOTTOM {
            get {
                return ResourceManager.GetString("RESULT_LAYER_DRY_WEATER_WATER_LEVEL_ABOVE_BOTTOM", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_FROUDE {
            get {
                return ResourceManager.GetString("RESULT_LAYER_FROUDE", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_INLET_2D_INFLOW_DIRECT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_INLET_2D_INFLOW_DIRECT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_INLET_2D_RUNOFF_DIRECT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_INLET_2D_RUNOFF_DIRECT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_LOWER_CAPACITY_UTILIZATION {
            get {
                return ResourceManager.GetString("RESULT_LAYER_LOWER_CAPACITY_UTILIZATION", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_LZ_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_LZ_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_INFLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_INFLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_INFLOW_DIRECT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_INFLOW_DIRECT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_RUNOFF {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_RUNOFF", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_RUNOFF_DIRECT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_RUNOFF_DIRECT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MAX {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MAX", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MIN {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MIN", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_DRY_WEATHER_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_DRY_WEATHER_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_DWF_RELATIVE_LEVEL_BOTTOM {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_DWF_RELATIVE_LEVEL_BOTTOM", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_DWF_RELATIVE_LEVEL_TOP {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_DWF_RELATIVE_LEVEL_TOP", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_FILLING_DURATION {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_FILLING_DURATION", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_ALLOWED_OVERFLOW_FREQUENCY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_ALLOWED_OVERFLOW_FREQUENCY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_AVERAVE_OVERFLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_AVERAVE_OVERFLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_EXCEEDING {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_EXCEEDING", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_EXCEEDING_ALLOWED_OVERFLOW_COUNT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_EXCEEDING_ALLOWED_OVERFLOW_COUNT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_FILLING_FREQUENCY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_FILLING_FREQUENCY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_FLOODING_FREQUENCY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_FLOODING_FREQUENCY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_MAX_OVERFLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_MAX_OVERFLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_OVERFLOW_COUNT {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_OVERFLOW_COUNT", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_OVERFLOW_FREQUENCY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_OVERFLOW_FREQUENCY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_FLOODING {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_FLOODING", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_OVERFLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_OVERFLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_MAX_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_MAX_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_OVERFLOW_DURATION {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_OVERFLOW_DURATION", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME_END {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME_END", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_BOTTOM {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_BOTTOM", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_SURFACE {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_SURFACE", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_TOP {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_TOP", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_MANHOLE_WATERLEVEL {
            get {
                return ResourceManager.GetString("RESULT_LAYER_MANHOLE_WATERLEVEL", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_OUTFALL_RUNOFF {
            get {
                return ResourceManager.GetString("RESULT_LAYER_OUTFALL_RUNOFF", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_DRY_WEATHER_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_DRY_WEATHER_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_DWF_FLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_DWF_FLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_DWF_LEVEL_LOWER {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_DWF_LEVEL_LOWER", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_DWF_LEVEL_UPPER {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_DWF_LEVEL_UPPER", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_DWF_VELOCITY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_DWF_VELOCITY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_CATEGORY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_CATEGORY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_FLOW {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_FLOW", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_LOWER {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_LOWER", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_BELOW_SURFACE {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_BELOW_SURFACE", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_REL {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_REL", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_UPPER {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_UPPER", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_BELOW_SURFACE {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_BELOW_SURFACE", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_REL {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_REL", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_MAX_VELOCITY {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_MAX_VELOCITY", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_STATUS {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_STATUS", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_PIPE_STATUS_VALUES {
            get {
                return ResourceManager.GetString("RESULT_LAYER_PIPE_STATUS_VALUES", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_QDRY_QFULL {
            get {
                return ResourceManager.GetString("RESULT_LAYER_QDRY_QFULL", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_QMAX_QFULL {
            get {
                return ResourceManager.GetString("RESULT_LAYER_QMAX_QFULL", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_STABILITY_INDEX {
            get {
                return ResourceManager.GetString("RESULT_LAYER_STABILITY_INDEX", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_STORMWATER_TREATMENTS {
            get {
                return ResourceManager.GetString("RESULT_LAYER_STORMWATER_TREATMENTS", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_STORMWATER_TREATMENTS_SURFACE_RUNOFF {
            get {
                return ResourceManager.GetString("RESULT_LAYER_STORMWATER_TREATMENTS_SURFACE_RUNOFF", resourceCulture);
            }
        }
        
        public static string RESULT_LAYER_UPPER_CAPACITY_UTILIZATION {
            get {
                return ResourceManager.GetString("RESULT_LAYER_UPPER_CAPACITY_UTILIZATION", resourceCulture);
            }
        }
        
        public static string RESULT_NAME_MUST_BE_SPECIFIED {
            get {
                return ResourceManager.GetString("RESULT_NAME_MUST_BE_SPECIFIED", resourceCulture);
            }
        }
        
        public static string RESULT_READING_ERROR {
            get {
                return ResourceManager.GetString("RESULT_READING_ERROR", resourceCulture);
            }
        }
        
        public static string RESULT_STATUS_NORMAL {
            get {
                return ResourceManager.GetString("RESULT_STATUS_NORMAL", resourceCulture);
            }
        }
        
        public static string RESULT_STATUS_UNDER_PRESSURE {
            get {
                return ResourceManager.GetString("RESULT_STATUS_UNDER_PRESSURE", resourceCulture);
            }
        }
        
        public static string RESULTS_HAVE_BEEN_JOINED_TO_LAYER {
            get {
                return ResourceManager.GetString("RESULTS_HAVE_BEEN_JOINED_TO_LAYER", resourceCulture);
            }
        }
        
        public static string RESULTS_MENU {
            get {
                return ResourceManager.GetString("RESULTS_MENU", resourceCulture);
            }
        }
        
        public static string REUSE_OLD_RESULTS {
            get {
                return ResourceManager.GetString("REUSE_OLD_RESULTS", resourceCulture);
            }
        }
        
        public static string ROAD_AREA {
            get {
                return ResourceManager.GetString("ROAD_AREA", resourceCulture);
            }
        }
        
        public static string ROAD_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("ROAD_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string ROAD_EDITOR_TITLE1 {
            get {
                return ResourceManager.GetString("ROAD_EDITOR_TITLE1", resourceCulture);
            }
        }
        
        public static string ROAD_GROUP_NAME {
            get {
                return ResourceManager.GetString("ROAD_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string ROAD_GROUP_NAME1 {
            get {
                return ResourceManager.GetString("ROAD_GROUP_NAME1", resourceCulture);
            }
        }
        
        public static string ROUGHNESS {
            get {
                return ResourceManager.GetString("ROUGHNESS", resourceCulture);
            }
        }
        
        public static string ROUGHNESS_UNIT_M1_3_S {
            get {
                return ResourceManager.GetString("ROUGHNESS_UNIT_M1_3_S", resourceCulture);
            }
        }
        
        public static string ROUGHNESS_VALUE_RULE {
            get {
                return ResourceManager.GetString("ROUGHNESS_VALUE_RULE", resourceCulture);
            }
        }
        
        public static string ROW_WITH_NO_NAME_FOUND_IN_TABLE_AT_OID {
            get {
                return ResourceManager.GetString("ROW_WITH_NO_NAME_FOUND_IN_TABLE_AT_OID", resourceCulture);
            }
        }
        
        public static string ROW_WITH_SPACES_FOUND_IN_TABLE_AT_OID {
            get {
                return ResourceManager.GetString("ROW_WITH_SPACES_FOUND_IN_TABLE_AT_OID", resourceCulture);
            }
        }
        
        public static string RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_HAVE_GAPS {
            get {
                return ResourceManager.GetString("RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_HAVE_GAPS", resourceCulture);
            }
        }
        
        public static string RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_OVERLAP {
            get {
                return ResourceManager.GetString("RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_OVERLAP", resourceCulture);
            }
        }
        
        public static string RULE_SANITARY_CATCHMENTS_MUST_NOT_HAVE_GAPS {
            get {
                return ResourceManager.GetString("RULE_SANITARY_CATCHMENTS_MUST_NOT_HAVE_GAPS", resourceCulture);
            }
        }
        
        public static string RULE_SANITARY_CATCHMENTS_MUST_NOT_OVERLAP {
            get {
                return ResourceManager.GetString("RULE_SANITARY_CATCHMENTS_MUST_NOT_OVERLAP", resourceCulture);
            }
        }
        
        public static string RULE_SITE_AREAS_MUST_NOT_HAVE_GAPS {
            get {
                return ResourceManager.GetString("RULE_SITE_AREAS_MUST_NOT_HAVE_GAPS", resourceCulture);
            }
        }
        
        public static string RULE_SITE_AREAS_MUST_NOT_OVERLAP {
            get {
                return ResourceManager.GetString("RULE_SITE_AREAS_MUST_NOT_OVERLAP", resourceCulture);
            }
        }
        
        public static string RUNOFF {
            get {
                return ResourceManager.GetString("RUNOFF", resourceCulture);
            }
        }
        
        public static string RUNOFF_CONC_ASSISTENT_QUESTION_START_ANYWAY {
            get {
                return ResourceManager.GetString("RUNOFF_CONC_ASSISTENT_QUESTION_START_ANYWAY", resourceCulture);
            }
        }
        
        public static string RUNOFF_CONC_ASSISTENT_WARNING_NORUNOFFAREAS {
            get {
                return ResourceManager.GetString("RUNOFF_CONC_ASSISTENT_WARNING_NORUNOFFAREAS", resourceCulture);
            }
        }
        
        public static string RUNOFF_CONCENTRATION_ASSISTANT {
            get {
                return ResourceManager.GetString("RUNOFF_CONCENTRATION_ASSISTANT", resourceCulture);
            }
        }
        
        public static string RUNOFF_PARAMETER_ASSISTANT {
            get {
                return ResourceManager.GetString("RUNOFF_PARAMETER_ASSISTANT", resourceCulture);
            }
        }
        
        public static string RUNOFF_VOLUME {
            get {
                return ResourceManager.GetString("RUNOFF_VOLUME", resourceCulture);
            }
        }
        
        public static string RUNOFF_VOLUME_AT_END {
            get {
                return ResourceManager.GetString("RUNOFF_VOLUME_AT_END", resourceCulture);
            }
        }
        
        public static string SANITARY_CAN_T_BE_ASSIGNED_TO_NOT_SAME_COMBINED_AS_STORM_TEMPLATE {
            get {
                return ResourceManager.GetString("SANITARY_CAN_T_BE_ASSIGNED_TO_NOT_SAME_COMBINED_AS_STORM_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SANITARY_CATCHMENT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("SANITARY_CATCHMENT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string SANITARY_CATCHMENT_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("SANITARY_CATCHMENT_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string SANITARY_CATCHMENT_GROUP_NAME {
            get {
                return ResourceManager.GetString("SANITARY_CATCHMENT_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string SANITARY_CATCHMENT_TYPE {
            get {
                return ResourceManager.GetString("SANITARY_CATCHMENT_TYPE", resourceCulture);
            }
        }
        
        public static string SANITARY_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("SANITARY_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string SANITARY_GROUP_NAME {
            get {
                return ResourceManager.GetString("SANITARY_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string SANITARY_INLET_OF_CATCHMENT_IS_STORM_PIPE {
            get {
                return ResourceManager.GetString("SANITARY_INLET_OF_CATCHMENT_IS_STORM_PIPE", resourceCulture);
            }
        }
        
        public static string SAVING_RESULTS_TO_HE7_NATIVE_DATABASE {
            get {
                return ResourceManager.GetString("SAVING_RESULTS_TO_HE7_NATIVE_DATABASE", resourceCulture);
            }
        }
        
        public static string SAVING_SIM_PARAMETERS_OPERATION_NAME {
            get {
                return ResourceManager.GetString("SAVING_SIM_PARAMETERS_OPERATION_NAME", resourceCulture);
            }
        }
        
        public static string SCENARIO_NOT_SILTED_EXCEPTIONAL {
            get {
                return ResourceManager.GetString("SCENARIO_NOT_SILTED_EXCEPTIONAL", resourceCulture);
            }
        }
        
        public static string SCENARIO_NOT_SILTED_RARE {
            get {
                return ResourceManager.GetString("SCENARIO_NOT_SILTED_RARE", resourceCulture);
            }
        }
        
        public static string SCENARIO_SILTED_EXCEPTIONAL {
            get {
                return ResourceManager.GetString("SCENARIO_SILTED_EXCEPTIONAL", resourceCulture);
            }
        }
        
        public static string SCENARIO_SILTED_EXTREME {
            get {
                return ResourceManager.GetString("SCENARIO_SILTED_EXTREME", resourceCulture);
            }
        }
        
        public static string SCENARIO_SILTED_RARE {
            get {
                return ResourceManager.GetString("SCENARIO_SILTED_RARE", resourceCulture);
            }
        }
        
        public static string SEALING_DEGREE_MUST_BE_SET {
            get {
                return ResourceManager.GetString("SEALING_DEGREE_MUST_BE_SET", resourceCulture);
            }
        }
        
        public static string SEALING_DEGREE_VALUE_INVALID {
            get {
                return ResourceManager.GetString("SEALING_DEGREE_VALUE_INVALID", resourceCulture);
            }
        }
        
        public static string SEGMENT_CLASS_ASSIGNED_TO_BREAKLINE_MUST_BE_OF_TYPE_OVERFLOW_HEIGHT {
            get {
                return ResourceManager.GetString("SEGMENT_CLASS_ASSIGNED_TO_BREAKLINE_MUST_BE_OF_TYPE_OVERFLOW_HEIGHT", resourceCulture);
            }
        }
        
        public static string SEGMENT_CLASS_ASSIGNED_TO_MODEL_BOUNDARY_MUST_BE_OF_TYPE_OVERFLOWHEIGHT_OR_WATERLEVEL {
            get {
                return ResourceManager.GetString("SEGMENT_CLASS_ASSIGNED_TO_MODEL_BOUNDARY_MUST_BE_OF_TYPE_OVERFLOWHEIGHT_OR_WATERLEVEL", resourceCulture);
            }
        }
        
        public static string SELECT_EXPORT_FORMAT_CAPTION {
            get {
                return ResourceManager.GetString("SELECT_EXPORT_FORMAT_CAPTION", resourceCulture);
            }
        }
        
        public static string SELECT_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("SELECT_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SELECT_UNSELECT_FEATURE_CLASS_TEMPLATE {
            get {
                return ResourceManager.GetString("SELECT_UNSELECT_FEATURE_CLASS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_AREAS {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_AREAS", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_CONNECTION_POINT {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_CONNECTION_POINT", resourceCulture);
            }
        }
        
        public static string SELECTABLE_LAYER_GROUP_CONNECTION_POINT_AND_AREAS {
            get {
                return ResourceManager.GetString("SELECTABLE_LAYER_GROUP_CONNECTION_POINT_AND_AREAS", resourceCulture);
            }
        }
    }
}
