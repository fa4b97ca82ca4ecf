namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string WARNING_ASSIGNED_CONNECTION_POINT_TYPE_IS_INCOMPATIBLE_TO_POINT_SOURCE_TYPE {
            get {
                return ResourceManager.GetString("WARNING_ASSIGNED_CONNECTION_POINT_TYPE_IS_INCOMPATIBLE_TO_POINT_SOURCE_TY" +
                        "PE", resourceCulture);
            }
        }
        
        public static string WARNING_BANKS_MUST_NOT_EXCEED_CROSS_SECTION_SIZE {
            get {
                return ResourceManager.GetString("WARNING_BANKS_MUST_NOT_EXCEED_CROSS_SECTION_SIZE", resourceCulture);
            }
        }
        
        public static string WARNING_BASIN_INITIAL_WATER_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_BASIN_INITIAL_WATER_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_BASIN_LEVEL_EXCEEDS_MANHOLE_KEEP_PREVIOUS_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_BASIN_LEVEL_EXCEEDS_MANHOLE_KEEP_PREVIOUS_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_BASIN_MAX_LEVEL_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_BASIN_MAX_LEVEL_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_BASIN_MIN_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_BASIN_MIN_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_BOTH_BANKS_MUST_BE_SPECIFIED {
            get {
                return ResourceManager.GetString("WARNING_BOTH_BANKS_MUST_BE_SPECIFIED", resourceCulture);
            }
        }
        
        public static string WARNING_CALCULATION_NULLIFIES_PIPE_SUBCATCHMENTS {
            get {
                return ResourceManager.GetString("WARNING_CALCULATION_NULLIFIES_PIPE_SUBCATCHMENTS", resourceCulture);
            }
        }
        
        public static string WARNING_CANNOT_IMPORT_ELEMENT_WITHOUT_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_CANNOT_IMPORT_ELEMENT_WITHOUT_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_CANNOT_IMPORT_MANHOLE_STRUCTURES_UPDATE_MODE {
            get {
                return ResourceManager.GetString("WARNING_CANNOT_IMPORT_MANHOLE_STRUCTURES_UPDATE_MODE", resourceCulture);
            }
        }
        
        public static string WARNING_CHAMBER_CANT_BE_ABOVE_MANHOLE_KEEP_PREVIOUS_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_CHAMBER_CANT_BE_ABOVE_MANHOLE_KEEP_PREVIOUS_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_CHAMBER_CANT_BE_BELOW_MANHOLE_KEEP_PREVIOUS_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_CHAMBER_CANT_BE_BELOW_MANHOLE_KEEP_PREVIOUS_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_CHANGING_FIELD_VALUES_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_CHANGING_FIELD_VALUES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_CONNECTION_POINT_IS_SANITARY {
            get {
                return ResourceManager.GetString("WARNING_CONNECTION_POINT_IS_SANITARY", resourceCulture);
            }
        }
        
        public static string WARNING_CONNECTION_POINT_IS_STORM {
            get {
                return ResourceManager.GetString("WARNING_CONNECTION_POINT_IS_STORM", resourceCulture);
            }
        }
        
        public static string WARNING_CORRESPONDING_EXTRAN_DATA_EXIST {
            get {
                return ResourceManager.GetString("WARNING_CORRESPONDING_EXTRAN_DATA_EXIST", resourceCulture);
            }
        }
        
        public static string WARNING_COULD_NOT_ADD_PIPE_STRUCTURE_WITHOUT_UPPER_OR_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_COULD_NOT_ADD_PIPE_STRUCTURE_WITHOUT_UPPER_OR_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_COULD_NOT_ADD_STRUCTURE_IN_UPDATE_MODE {
            get {
                return ResourceManager.GetString("WARNING_COULD_NOT_ADD_STRUCTURE_IN_UPDATE_MODE", resourceCulture);
            }
        }
        
        public static string WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_ID {
            get {
                return ResourceManager.GetString("WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_ID", resourceCulture);
            }
        }
        
        public static string WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_PIPE {
            get {
                return ResourceManager.GetString("WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_COUPLING_NODE_IS_OUTLET {
            get {
                return ResourceManager.GetString("WARNING_COUPLING_NODE_IS_OUTLET", resourceCulture);
            }
        }
        
        public static string WARNING_CREST_LEVEL_ABOVE_CHAMBER_LEVEL {
            get {
                return ResourceManager.GetString("WARNING_CREST_LEVEL_ABOVE_CHAMBER_LEVEL", resourceCulture);
            }
        }
        
        public static string WARNING_CREST_LEVEL_ABOVE_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_CREST_LEVEL_ABOVE_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_CREST_LEVEL_ABOVE_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_CREST_LEVEL_ABOVE_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_CREST_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_CREST_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_CREST_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_CREST_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_CROSS_SECTION_PARAMETERS_RECALCULATING_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_CROSS_SECTION_PARAMETERS_RECALCULATING_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_CROSS_SECTION_SECOND_WIDTH {
            get {
                return ResourceManager.GetString("WARNING_CROSS_SECTION_SECOND_WIDTH", resourceCulture);
            }
        }
        
        public static string WARNING_DUPLICATE_CROSSSECTION_NAMES {
            get {
                return ResourceManager.GetString("WARNING_DUPLICATE_CROSSSECTION_NAMES", resourceCulture);
            }
        }
        
        public static string WARNING_IMPORT_AREA_VALUES {
            get {
                return ResourceManager.GetString("WARNING_IMPORT_AREA_VALUES", resourceCulture);
            }
        }
        
        public static string WARNING_INCONSISTENT_PUMP_START_STOP_LEVELS {
            get {
                return ResourceManager.GetString("WARNING_INCONSISTENT_PUMP_START_STOP_LEVELS", resourceCulture);
            }
        }
        
        public static string WARNING_INLET_NOT_ASSIGNED_TO_MANHOLE_WILL_BE_IGNORED_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_INLET_NOT_ASSIGNED_TO_MANHOLE_WILL_BE_IGNORED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_LEFT_BANK_MUST_BE_BELOW_RIGHT_BANK {
            get {
                return ResourceManager.GetString("WARNING_LEFT_BANK_MUST_BE_BELOW_RIGHT_BANK", resourceCulture);
            }
        }
        
        public static string WARNING_LESS_CLIP_FEATURES_THAN_BOUNDARIES {
            get {
                return ResourceManager.GetString("WARNING_LESS_CLIP_FEATURES_THAN_BOUNDARIES", resourceCulture);
            }
        }
        
        public static string WARNING_LEVEL_IS_LOWER_THAN_MANHOLE_LEVEL_SAVE_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_LEVEL_IS_LOWER_THAN_MANHOLE_LEVEL_SAVE_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_LIST_TRUNKATED {
            get {
                return ResourceManager.GetString("WARNING_LIST_TRUNKATED", resourceCulture);
            }
        }
        
        public static string WARNING_MANHOLE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string WARNING_MANHOLE_NOT_COUPLING_ENABLED {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_NOT_COUPLING_ENABLED", resourceCulture);
            }
        }
        
        public static string WARNING_MANHOLE_TOP_BELOW_PIPE_TOP {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_TOP_BELOW_PIPE_TOP", resourceCulture);
            }
        }
        
        public static string WARNING_MANHOLE_WITHOUT_TOP_BOTTOM_LEVELS {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_WITHOUT_TOP_BOTTOM_LEVELS", resourceCulture);
            }
        }
        
        public static string WARNING_MANHOLE_WITHOUT_TOP_BOTTOM_LEVELS_KEEP_VALUE_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_WITHOUT_TOP_BOTTOM_LEVELS_KEEP_VALUE_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_MAX_LEVEL_ABOVE_LOWER_MANHOLE_BOTTOM {
            get {
                return ResourceManager.GetString("WARNING_MAX_LEVEL_ABOVE_LOWER_MANHOLE_BOTTOM", resourceCulture);
            }
        }
        
        public static string WARNING_MAX_LEVEL_ABOVE_UPPER_MANHOLE_BOTTOM {
            get {
                return ResourceManager.GetString("WARNING_MAX_LEVEL_ABOVE_UPPER_MANHOLE_BOTTOM", resourceCulture);
            }
        }
        
        public static string WARNING_MIN_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_MIN_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_MIN_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_MIN_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_AREA_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_AREA_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_BOUNDARY_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_BOUNDARY_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_BUILDING_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_BUILDING_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_GREEN_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_GREEN_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_ID_AFTER_IMPORT {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_ID_AFTER_IMPORT", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_INLET_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_INLET_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_MANHOLE_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_MANHOLE_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_MEASURE_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_MEASURE_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_PIPE_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_PIPE_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_ROAD_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_ROAD_ID", resourceCulture);
            }
        }
        
        public static string WARNING_NOT_UNIQUE_WATER_ID {
            get {
                return ResourceManager.GetString("WARNING_NOT_UNIQUE_WATER_ID", resourceCulture);
            }
        }
        
        public static string WARNING_ORIFICE_BOTTOM_EXCEEDS_TOP_LEVEL_KEEP_PREVIOUS_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_ORIFICE_BOTTOM_EXCEEDS_TOP_LEVEL_KEEP_PREVIOUS_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_OUTLET_IS_IGNORED {
            get {
                return ResourceManager.GetString("WARNING_OUTLET_IS_IGNORED", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_HAS_CHANGED_FROM_TO_COORDINATES_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_PIPE_HAS_CHANGED_FROM_TO_COORDINATES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_INVERT_STEP_DOWN {
            get {
                return ResourceManager.GetString("WARNING_PIPE_INVERT_STEP_DOWN", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_INVERT_STEP_UP {
            get {
                return ResourceManager.GetString("WARNING_PIPE_INVERT_STEP_UP", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_IS_LOWER_THAN_MANHOLE_KEEP_PREVIOUS_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_PIPE_IS_LOWER_THAN_MANHOLE_KEEP_PREVIOUS_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_LEVEL_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_PIPE_LEVEL_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_PIPE_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_TOP_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_PIPE_TOP_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_TYPE_CHANGE_MIGHT_LEAD_TO_FAULTY_CONNECTIONS {
            get {
                return ResourceManager.GetString("WARNING_PIPE_TYPE_CHANGE_MIGHT_LEAD_TO_FAULTY_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_TYPE_IS_CHANGED {
            get {
                return ResourceManager.GetString("WARNING_PIPE_TYPE_IS_CHANGED", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_WITH_MISSING_MANHOLE_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_PIPE_WITH_MISSING_MANHOLE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_PIPE_WITHOUT_FROM_TO_LEVELS {
            get {
                return ResourceManager.GetString("WARNING_PIPE_WITHOUT_FROM_TO_LEVELS", resourceCulture);
            }
        }
        
        public static string WARNING_SANITARY_CATCHMENT_IS_ASSIGNED_TO_STORM_PIPE {
            get {
                return ResourceManager.GetString("WARNING_SANITARY_CATCHMENT_IS_ASSIGNED_TO_STORM_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_SELECTED_INCOMPATIBLE_INLET_AS_STORM_INLET {
            get {
                return ResourceManager.GetString("WARNING_SELECTED_INCOMPATIBLE_INLET_AS_STORM_INLET", resourceCulture);
            }
        }
        
        public static string WARNING_SELECTED_INCOPATIBLE_INTLET_AS_SANITARY_INLET {
            get {
                return ResourceManager.GetString("WARNING_SELECTED_INCOPATIBLE_INTLET_AS_SANITARY_INLET", resourceCulture);
            }
        }
        
        public static string WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE {
            get {
                return ResourceManager.GetString("WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE_WITHOUT_PIPE_ID {
            get {
                return ResourceManager.GetString("WARNING_SITE_AREA_ASSIGNED_TO_SANITARY_PIPE_WITHOUT_PIPE_ID", resourceCulture);
            }
        }
        
        public static string WARNING_SOME_MANHOLE_ELEMENTS_WERE_REMOVED {
            get {
                return ResourceManager.GetString("WARNING_SOME_MANHOLE_ELEMENTS_WERE_REMOVED", resourceCulture);
            }
        }
        
        public static string WARNING_SOME_MANHOLES_WERE_TURNED_TO_STRUCTURE {
            get {
                return ResourceManager.GetString("WARNING_SOME_MANHOLES_WERE_TURNED_TO_STRUCTURE", resourceCulture);
            }
        }
        
        public static string WARNING_SOME_PIPES_WERE_TURNED_TO_STRUCTURE {
            get {
                return ResourceManager.GetString("WARNING_SOME_PIPES_WERE_TURNED_TO_STRUCTURE", resourceCulture);
            }
        }
        
        public static string WARNING_SOME_STRUCTURES_WERE_TURENED_TO_ORDINARY_PIPE {
            get {
                return ResourceManager.GetString("WARNING_SOME_STRUCTURES_WERE_TURENED_TO_ORDINARY_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_SOME_STRUCTURES_WERE_TURNED_TO_ORDINARY_MANHOLES {
            get {
                return ResourceManager.GetString("WARNING_SOME_STRUCTURES_WERE_TURNED_TO_ORDINARY_MANHOLES", resourceCulture);
            }
        }
        
        public static string WARNING_STARTSTOP_LEVEL_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_STARTSTOP_LEVEL_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_STARTSTOP_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_STARTSTOP_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_STRUCTURE_CANNOT_BE_UPDATED_WITH_UPDATE_MODE_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_STRUCTURE_CANNOT_BE_UPDATED_WITH_UPDATE_MODE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_STRUCTURE_CANNOT_UPDATED_WITHOUT_LAYER_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_STRUCTURE_CANNOT_UPDATED_WITHOUT_LAYER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_TARGET_CROSS_SECTION_EXISTS {
            get {
                return ResourceManager.GetString("WARNING_TARGET_CROSS_SECTION_EXISTS", resourceCulture);
            }
        }
        
        public static string WARNING_THE_SAME_MANHOLE_IS_BOTH_FROM_AND_TO_KEEP_VALUE_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_THE_SAME_MANHOLE_IS_BOTH_FROM_AND_TO_KEEP_VALUE_QUESTION", resourceCulture);
            }
        }
        
        public static string WARNING_TOTAL_AREA_LESS_IMPERVIOUS_AREA_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_TOTAL_AREA_LESS_IMPERVIOUS_AREA_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WARNING_VALVE_INCONSISTENT_LEVELS {
            get {
                return ResourceManager.GetString("WARNING_VALVE_INCONSISTENT_LEVELS", resourceCulture);
            }
        }
        
        public static string WARNING_VALVE_MAX_LEVEL_BELOW_FROM_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_VALVE_MAX_LEVEL_BELOW_FROM_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE {
            get {
                return ResourceManager.GetString("WARNING_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_VALVE_MORE_THAN_ONE_UPSTREAM_PIPE {
            get {
                return ResourceManager.GetString("WARNING_VALVE_MORE_THAN_ONE_UPSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string WARNING_VALVE_START_LEVEL_BELOW_FROM_MANHOLE {
            get {
                return ResourceManager.GetString("WARNING_VALVE_START_LEVEL_BELOW_FROM_MANHOLE", resourceCulture);
            }
        }
        
        public static string WARNING_WEIR_OPENING_HEIGHT_GREATER_THAN_FROM_MANHOLE_SIZE {
            get {
                return ResourceManager.GetString("WARNING_WEIR_OPENING_HEIGHT_GREATER_THAN_FROM_MANHOLE_SIZE", resourceCulture);
            }
        }
        
        public static string WARNING_WEIR_OPENING_HEIGHT_GREATER_THAN_TO_MANHOLE_SIZE {
            get {
                return ResourceManager.GetString("WARNING_WEIR_OPENING_HEIGHT_GREATER_THAN_TO_MANHOLE_SIZE", resourceCulture);
            }
        }
        
        public static string WARNING_WRONG_RENDERING_TYPE_FOR_DRAWING_QUESTION {
            get {
                return ResourceManager.GetString("WARNING_WRONG_RENDERING_TYPE_FOR_DRAWING_QUESTION", resourceCulture);
            }
        }
        
        public static string WATER_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("WATER_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string WATER_EDITOR_TITLE1 {
            get {
                return ResourceManager.GetString("WATER_EDITOR_TITLE1", resourceCulture);
            }
        }
        
        public static string WATER_GROUP_NAME {
            get {
                return ResourceManager.GetString("WATER_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string WATER_GROUP_NAME1 {
            get {
                return ResourceManager.GetString("WATER_GROUP_NAME1", resourceCulture);
            }
        }
        
        public static string WATER_LEVEL {
            get {
                return ResourceManager.GetString("WATER_LEVEL", resourceCulture);
            }
        }
        
        public static string WATER_LEVEL_TIME_SERIES {
            get {
                return ResourceManager.GetString("WATER_LEVEL_TIME_SERIES", resourceCulture);
            }
        }
        
        public static string WATERLEVEL {
            get {
                return ResourceManager.GetString("WATERLEVEL", resourceCulture);
            }
        }
        
        public static string WAVE_FILE {
            get {
                return ResourceManager.GetString("WAVE_FILE", resourceCulture);
            }
        }
        
        public static string WEIR {
            get {
                return ResourceManager.GetString("WEIR", resourceCulture);
            }
        }
        
        public static string WEIR_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("WEIR_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string WEIR_GROUP_NAME {
            get {
                return ResourceManager.GetString("WEIR_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string WEIR_OUTLET_PREFIX {
            get {
                return ResourceManager.GetString("WEIR_OUTLET_PREFIX", resourceCulture);
            }
        }
        
        public static string WRITING_RESULTS {
            get {
                return ResourceManager.GetString("WRITING_RESULTS", resourceCulture);
            }
        }
        
        public static string WRITING_RESULTS_TO_LAYER {
            get {
                return ResourceManager.GetString("WRITING_RESULTS_TO_LAYER", resourceCulture);
            }
        }
        
        public static string WRITING_TOTAL_MODEL_INFLOW_PROGRESS {
            get {
                return ResourceManager.GetString("WRITING_TOTAL_MODEL_INFLOW_PROGRESS", resourceCulture);
            }
        }
        
        public static string WRONG_FILE_TYPE {
            get {
                return ResourceManager.GetString("WRONG_FILE_TYPE", resourceCulture);
            }
        }
        
        public static string WRONG_PARAMETER_TEMPLATE {
            get {
                return ResourceManager.GetString("WRONG_PARAMETER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string WRONG_PATH {
            get {
                return ResourceManager.GetString("WRONG_PATH", resourceCulture);
            }
        }
        
        public static string WRONG_PIPE_CONNECTIONS {
            get {
                return ResourceManager.GetString("WRONG_PIPE_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string WRONG_WORKSPACE_TYPE {
            get {
                return ResourceManager.GetString("WRONG_WORKSPACE_TYPE", resourceCulture);
            }
        }
        
        public static string ZEBEV_PARAMETER_DIALOG {
            get {
                return ResourceManager.GetString("ZEBEV_PARAMETER_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert inlet operation.
        /// </summary>
        public static string INSERT_INLET_OPERATION {
            get {
                return ResourceManager.GetString("INSERT_INLET_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beispieldaten der aktuellen Version konnten nicht gelöscht werden. Datenbank ist vermutlich geöffnet.
        /// </summary>
        public static string CANNOT_RESET_EXAMPLE_DATA {
            get {
                return ResourceManager.GetString("CANNOT_RESET_EXAMPLE_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beispieldaten können nicht erzeugt werden, da sie im Installationsverzeichnis fehlen..
        /// </summary>
        public static string EXAMPLE_DATA_MISSING_IN_INSTALLATION {
            get {
                return ResourceManager.GetString("EXAMPLE_DATA_MISSING_IN_INSTALLATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The site area overlaps a catchment..
        /// </summary>
        public static string WARNING_SITE_FEATURE_OVERLAPS_WITH_CATCHMENT {
            get {
                return ResourceManager.GetString("WARNING_SITE_FEATURE_OVERLAPS_WITH_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo redo parameters editing.
        /// </summary>
        public static string UNDO_REDO_PARAMETERS_EDITING {
            get {
                return ResourceManager.GetString("UNDO_REDO_PARAMETERS_EDITING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill catchment with areas.
        /// </summary>
        public static string FILL_CATCHMENT_WITH_AREAS_COMMAND_CAPTION {
            get {
                return ResourceManager.GetString("FILL_CATCHMENT_WITH_AREAS_COMMAND_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new housing estate.
        /// </summary>
        public static string CREATE_NEW_HOUSING_ESTATE_COMMAND_CAPTION {
            get {
                return ResourceManager.GetString("CREATE_NEW_HOUSING_ESTATE_COMMAND_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Divide site areas on catchment border.
        /// </summary>
        public static string DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION {
            get {
                return ResourceManager.GetString("DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign raingauges.
        /// </summary>
        public static string ASSIGN_RAINGAUGES_COMMAND {
            get {
                return ResourceManager.GetString("ASSIGN_RAINGAUGES_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation parameters.
        /// </summary>
        public static string SIMULATION_PARAMETERS_COMMAND_CAPTION {
            get {
                return ResourceManager.GetString("SIMULATION_PARAMETERS_COMMAND_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create point source tool.
        /// </summary>
        public static string CREATE_POINT_SOURCE_TOOL_CAPTION {
            get {
                return ResourceManager.GetString("CREATE_POINT_SOURCE_TOOL_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The manhole bottom lies below the pipe invert..
        /// </summary>
        public static string WARNING_MANHOLE_BOTTOM_BELOW_PIPE_BOTTOM {
            get {
                return ResourceManager.GetString("WARNING_MANHOLE_BOTTOM_BELOW_PIPE_BOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HE7 update URL: {0}, {1}, {2}.
        /// </summary>
        public static string HE7_UPDATE_URL {
            get {
                return ResourceManager.GetString("HE7_UPDATE_URL", resourceCulture);
            }
        }
    }
}
