using System.Drawing;

namespace FOG.Common.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class Resources {
        
        public static string ERROR_COMMAND_BOTTOM_MANHOLE_TO_PIPES {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_BOTTOM_MANHOLE_TO_PIPES", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_CHANGE_MANHOLE_STATUS {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_CHANGE_MANHOLE_STATUS", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_HIGHT_MANHOLE_BY_BOTTOM {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_HIGHT_MANHOLE_BY_BOTTOM", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_HIGHT_MANHOLE_BY_TOP {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_HIGHT_MANHOLE_BY_TOP", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_INTERPOLATE_BOTTOM_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_INTERPOLATE_BOTTOM_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_INTERPOLATE_BOTTOM_PIPE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_INTERPOLATE_BOTTOM_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_INTERPOLATE_TOP_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_INTERPOLATE_TOP_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_INTERPOLATE_TOP_PIPE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_INTERPOLATE_TOP_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_PIPES_TO_BOTTOM_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_PIPES_TO_BOTTOM_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_SET_SLOPE {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_SET_SLOPE", resourceCulture);
            }
        }
        
        public static string ERROR_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_COPYING_PROJECT_FILES {
            get {
                return ResourceManager.GetString("ERROR_COPYING_PROJECT_FILES", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_FIND_SHAPEFILE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_FIND_SHAPEFILE", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_LOAD_SHAPEFILE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_LOAD_SHAPEFILE", resourceCulture);
            }
        }
        
        public static string ERROR_COUNT_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_COUNT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_DELETING_AFTER_CATCHMENTS {
            get {
                return ResourceManager.GetString("ERROR_DELETING_AFTER_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string ERROR_DELETING_AFTER_CONNECTION_POINTS {
            get {
                return ResourceManager.GetString("ERROR_DELETING_AFTER_CONNECTION_POINTS", resourceCulture);
            }
        }
        
        public static string ERROR_DOWNLOADING_FROM_SERVER {
            get {
                return ResourceManager.GetString("ERROR_DOWNLOADING_FROM_SERVER", resourceCulture);
            }
        }
        
        public static string ERROR_FAILED_TO_LOAD_COMMAND {
            get {
                return ResourceManager.GetString("ERROR_FAILED_TO_LOAD_COMMAND", resourceCulture);
            }
        }
        
        public static string ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_FIELD_HAS_WRONG_TYPE_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_FIELD_HAS_WRONG_TYPE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_FILE_DOES_NOT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_FILE_DOES_NOT_EXIST_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_FILE_NAME_CONTAINS_UNALLOWABLE_CHARACTERS {
            get {
                return ResourceManager.GetString("ERROR_FILE_NAME_CONTAINS_UNALLOWABLE_CHARACTERS", resourceCulture);
            }
        }
        
        public static string ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_FINDING_INTERSECTIONS_WITHIN_LAYER_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_FINDING_INTERSECTIONS_WITHIN_LAYER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_FOG_OBJECT_VALIDATION {
            get {
                return ResourceManager.GetString("ERROR_FOG_OBJECT_VALIDATION", resourceCulture);
            }
        }
        
        public static string ERROR_IN_ON_BEFORE_CLOSE_DOCUMENT {
            get {
                return ResourceManager.GetString("ERROR_IN_ON_BEFORE_CLOSE_DOCUMENT", resourceCulture);
            }
        }
        
        public static string ERROR_IN_ON_CURRENT_PROJECT_CHANAGED {
            get {
                return ResourceManager.GetString("ERROR_IN_ON_CURRENT_PROJECT_CHANAGED", resourceCulture);
            }
        }
        
        public static string ERROR_IN_ON_OPEN_DOCUMENT {
            get {
                return ResourceManager.GetString("ERROR_IN_ON_OPEN_DOCUMENT", resourceCulture);
            }
        }
        
        public static string ERROR_INIT_LPM {
            get {
                return ResourceManager.GetString("ERROR_INIT_LPM", resourceCulture);
            }
        }
        
        public static string ERROR_INPUT_VALUE_IS_NOT_CORRECT {
            get {
                return ResourceManager.GetString("ERROR_INPUT_VALUE_IS_NOT_CORRECT", resourceCulture);
            }
        }
        
        public static string ERROR_INTERPOLATION_ORDER_FAILURE {
            get {
                return ResourceManager.GetString("ERROR_INTERPOLATION_ORDER_FAILURE", resourceCulture);
            }
        }
        
        public static string ERROR_INTERRUPTED_LINE_INTERPOLATOR {
            get {
                return ResourceManager.GetString("ERROR_INTERRUPTED_LINE_INTERPOLATOR", resourceCulture);
            }
        }
        
        public static string ERROR_LINE_INTERPOLATOR {
            get {
                return ResourceManager.GetString("ERROR_LINE_INTERPOLATOR", resourceCulture);
            }
        }
        
        public static string ERROR_LOAD_CROSSING_SECTIONS_EDITOR {
            get {
                return ResourceManager.GetString("ERROR_LOAD_CROSSING_SECTIONS_EDITOR", resourceCulture);
            }
        }
        
        public static string ERROR_LOAD_DOCKABLE_WINDOW_LP {
            get {
                return ResourceManager.GetString("ERROR_LOAD_DOCKABLE_WINDOW_LP", resourceCulture);
            }
        }
        
        public static string ERROR_LOAD_LPM {
            get {
                return ResourceManager.GetString("ERROR_LOAD_LPM", resourceCulture);
            }
        }
        
        public static string ERROR_LOAD_TABULAR_DATA_EDITOR {
            get {
                return ResourceManager.GetString("ERROR_LOAD_TABULAR_DATA_EDITOR", resourceCulture);
            }
        }
        
        public static string ERROR_LOAD_TIME_SERIES_EDITOR {
            get {
                return ResourceManager.GetString("ERROR_LOAD_TIME_SERIES_EDITOR", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_DIALOG_ADD {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_DIALOG_ADD", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_DIALOG_CREATE_USER {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_DIALOG_CREATE_USER", resourceCulture);
            }
        }
        
        public static string ERROR_LOGIN_DIALOG_EXIST {
            get {
                return ResourceManager.GetString("ERROR_LOGIN_DIALOG_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_METADATA_FIND_FIELD {
            get {
                return ResourceManager.GetString("ERROR_METADATA_FIND_FIELD", resourceCulture);
            }
        }
        
        public static string ERROR_METADATA_LOAD {
            get {
                return ResourceManager.GetString("ERROR_METADATA_LOAD", resourceCulture);
            }
        }
        
        public static string ERROR_METADATA_NOT_FIND_FIELD {
            get {
                return ResourceManager.GetString("ERROR_METADATA_NOT_FIND_FIELD", resourceCulture);
            }
        }
        
        public static string ERROR_METADATA_SAVE {
            get {
                return ResourceManager.GetString("ERROR_METADATA_SAVE", resourceCulture);
            }
        }
        
        public static string ERROR_METADATA_UPDATE {
            get {
                return ResourceManager.GetString("ERROR_METADATA_UPDATE", resourceCulture);
            }
        }
        
        public static string ERROR_MORE_THAN_ONE_PIPE_ARE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_MORE_THAN_ONE_PIPE_ARE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_NAME_CANT_BE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_NAME_CANT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_SUPPORTED_WORKSPACE_TYPE {
            get {
                return ResourceManager.GetString("ERROR_NOT_SUPPORTED_WORKSPACE_TYPE", resourceCulture);
            }
        }
        
        public static string ERROR_ON_ACCEPT {
            get {
                return ResourceManager.GetString("ERROR_ON_ACCEPT", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_PROJECT {
            get {
                return ResourceManager.GetString("ERROR_OPEN_PROJECT", resourceCulture);
            }
        }
        
        public static string ERROR_OPEN_PROJECT_EXISTS {
            get {
                return ResourceManager.GetString("ERROR_OPEN_PROJECT_EXISTS", resourceCulture);
            }
        }
        
        public static string ERROR_OPTION_PROFILE {
            get {
                return ResourceManager.GetString("ERROR_OPTION_PROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_PIPE_IS_NOT_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_PIPE_IS_NOT_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTE_UPDATE_MANHOLE_OBJECT {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTE_UPDATE_MANHOLE_OBJECT", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CONVERT_FROM_PROFILE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CONVERT_FROM_PROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CONVERT_NODE_FEATURE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CONVERT_NODE_FEATURE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CONVERT_PIPE_FEATURE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CONVERT_PIPE_FEATURE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CROSS_PIPE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CROSS_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CROSS_SECTION {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CROSS_SECTION", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_CURVE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_CURVE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_GET_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_GET_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_NO_OBJECT {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_NO_OBJECT", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_NODE_LAYER {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_NODE_LAYER", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_PIPE_LAYER {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_PIPE_LAYER", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_SAVE_MANHOLES {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_SAVE_MANHOLES", resourceCulture);
            }
        }
        
        public static string ERROR_PROFILE_CONVERTER_UPDATE_PIPE_OBJECT {
            get {
                return ResourceManager.GetString("ERROR_PROFILE_CONVERTER_UPDATE_PIPE_OBJECT", resourceCulture);
            }
        }
        
        public static string ERROR_QUESTION_FOGOBJECT_VALIDATION {
            get {
                return ResourceManager.GetString("ERROR_QUESTION_FOGOBJECT_VALIDATION", resourceCulture);
            }
        }
        
        public static string ERROR_SETTING_DEFAULT_METADATA {
            get {
                return ResourceManager.GetString("ERROR_SETTING_DEFAULT_METADATA", resourceCulture);
            }
        }
        
        public static string ERROR_SPECIFIED_NAME_BELONGS_TO_OTHER_ITEM {
            get {
                return ResourceManager.GetString("ERROR_SPECIFIED_NAME_BELONGS_TO_OTHER_ITEM", resourceCulture);
            }
        }
        
        public static string ERROR_TABLE_DOES_NOT_CONTAIN_FIELD_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_TABLE_DOES_NOT_CONTAIN_FIELD_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_TIME_IN_SECONDS_FORMAT_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_TIME_IN_SECONDS_FORMAT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_TIME_SERIES_SELECT_ITEM {
            get {
                return ResourceManager.GetString("ERROR_TIME_SERIES_SELECT_ITEM", resourceCulture);
            }
        }
        
        public static string ERROR_TRANSFER_PROFILE {
            get {
                return ResourceManager.GetString("ERROR_TRANSFER_PROFILE", resourceCulture);
            }
        }
        
        public static string ERROR_TYPE_ANY_ID {
            get {
                return ResourceManager.GetString("ERROR_TYPE_ANY_ID", resourceCulture);
            }
        }
        
        public static string ERROR_UPDATING_GUID_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_UPDATING_GUID_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_YOU_SHOULD_SELECT_AT_LEAST_ONE_PIPE {
            get {
                return ResourceManager.GetString("ERROR_YOU_SHOULD_SELECT_AT_LEAST_ONE_PIPE", resourceCulture);
            }
        }
        
        public static string EXCEPTION_MESSAGE {
            get {
                return ResourceManager.GetString("EXCEPTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPAND_STRING_FIELD_TASK_NAME {
            get {
                return ResourceManager.GetString("EXPAND_STRING_FIELD_TASK_NAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ERROR_TEMPLATE {
            get {
                return ResourceManager.GetString("EXPORT_ERROR_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXPORT_IS_COMPLETED {
            get {
                return ResourceManager.GetString("EXPORT_IS_COMPLETED", resourceCulture);
            }
        }
        
        public static string EXPORTING {
            get {
                return ResourceManager.GetString("EXPORTING", resourceCulture);
            }
        }
        
        public static string EXTENSION_EVDANIA_INFO_SUFFIX {
            get {
                return ResourceManager.GetString("EXTENSION_EVDANIA_INFO_SUFFIX", resourceCulture);
            }
        }
        
        public static string EXTENSION_NAME_SUFFIX {
            get {
                return ResourceManager.GetString("EXTENSION_NAME_SUFFIX", resourceCulture);
            }
        }
        
        public static string EXTENSION_GALROVEL_INFO_SUFFIX {
            get {
                return ResourceManager.GetString("EXTENSION_GALROVEL_INFO_SUFFIX", resourceCulture);
            }
        }
        
        public static string EXTENT_NODE_REPROJECTING_ISSUE {
            get {
                return ResourceManager.GetString("EXTENT_NODE_REPROJECTING_ISSUE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_FOLDER {
            get {
                return ResourceManager.GetString("EXTERNAL_FOLDER", resourceCulture);
            }
        }
        
        public static string EXTRAN_P {
            get {
                return ResourceManager.GetString("EXTRAN_P", resourceCulture);
            }
        }
        
        public static string FAILED_TO_DRAW_PIPE_SEQUENCE {
            get {
                return ResourceManager.GetString("FAILED_TO_DRAW_PIPE_SEQUENCE", resourceCulture);
            }
        }
        
        public static string FAILED_TO_INSERT_ROW_TO_TABLE {
            get {
                return ResourceManager.GetString("FAILED_TO_INSERT_ROW_TO_TABLE", resourceCulture);
            }
        }
        
        public static string FAILED_TO_START_EDITING_SESSION_TEMPLATE {
            get {
                return ResourceManager.GetString("FAILED_TO_START_EDITING_SESSION_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FALSE_TEXT {
            get {
                return ResourceManager.GetString("FALSE_TEXT", resourceCulture);
            }
        }
        
        public static string FEATURE_CLASS_CONTAINS_CORRUPTED_GEOMETRIES_TEMPLATE {
            get {
                return ResourceManager.GetString("FEATURE_CLASS_CONTAINS_CORRUPTED_GEOMETRIES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FIELD_DOESNT_EXIST_IN_DATASET_TEMPLATE {
            get {
                return ResourceManager.GetString("FIELD_DOESNT_EXIST_IN_DATASET_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FIELD_DOMAIN_IS_NOT_COMPATIBLE_WITH_FIELD {
            get {
                return ResourceManager.GetString("FIELD_DOMAIN_IS_NOT_COMPATIBLE_WITH_FIELD", resourceCulture);
            }
        }
        
        public static string FILE_CONTAINS_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString("FILE_CONTAINS_INVALID_CHARACTERS", resourceCulture);
            }
        }
        
        public static string FILE_COPY_DESTINATION_FOLDER {
            get {
                return ResourceManager.GetString("FILE_COPY_DESTINATION_FOLDER", resourceCulture);
            }
        }
        
        public static string FILE_COPY_MISSING_DESTINATION_FOLDER {
            get {
                return ResourceManager.GetString("FILE_COPY_MISSING_DESTINATION_FOLDER", resourceCulture);
            }
        }
        
        public static string FILE_COPY_MISSING_FILE_LIST {
            get {
                return ResourceManager.GetString("FILE_COPY_MISSING_FILE_LIST", resourceCulture);
            }
        }
        
        public static string FILE_COPY_MISSING_SOURCE_FOLDER {
            get {
                return ResourceManager.GetString("FILE_COPY_MISSING_SOURCE_FOLDER", resourceCulture);
            }
        }
        
        public static string FILE_COPY_SOURCE_FOLDER {
            get {
                return ResourceManager.GetString("FILE_COPY_SOURCE_FOLDER", resourceCulture);
            }
        }
        
        public static string FILE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("FILE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string FILE_DOES_NOT_EXIST_AFTER_BACKUP_TEMPLATE {
            get {
                return ResourceManager.GetString("FILE_DOES_NOT_EXIST_AFTER_BACKUP_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FILE_DOES_NOT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("FILE_DOES_NOT_EXIST_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FILE_IS_NOT_A_VALID_EXCEL_FILE {
            get {
                return ResourceManager.GetString("FILE_IS_NOT_A_VALID_EXCEL_FILE", resourceCulture);
            }
        }
        
        public static string FILE_TYPE_NAME_TEXT_FILES {
            get {
                return ResourceManager.GetString("FILE_TYPE_NAME_TEXT_FILES", resourceCulture);
            }
        }
        
        public static string FILES_FILTER_NAME {
            get {
                return ResourceManager.GetString("FILES_FILTER_NAME", resourceCulture);
            }
        }
        
        public static string FLOW_DIRECTION_RENDERER_PAGE_TITLE {
            get {
                return ResourceManager.GetString("FLOW_DIRECTION_RENDERER_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static Icon FOG {
            get {
                return (Icon)ResourceManager.GetObject("FOG", resourceCulture);
            }
        }
        
        public static string FOG_APPLICATION_NAME {
            get {
                return ResourceManager.GetString("FOG_APPLICATION_NAME", resourceCulture);
            }
        }
        
        public static string FOG_CATEGORY {
            get {
                return ResourceManager.GetString("FOG_CATEGORY", resourceCulture);
            }
        }
        
        public static string FOG_EXTENSION_IS_NOT_INSTALLED_PROPERLY_TEMPLATE {
            get {
                return ResourceManager.GetString("FOG_EXTENSION_IS_NOT_INSTALLED_PROPERLY_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FOG_INVARIANT_NAME {
            get {
                return ResourceManager.GetString("FOG_INVARIANT_NAME", resourceCulture);
            }
        }
        
        public static Bitmap FOG_LOGO {
            get {
                return (Bitmap)ResourceManager.GetObject("FOG_LOGO", resourceCulture);
            }
        }
        
        public static string FOLLOWING_WARNING_DURING_GROUP_EDITING {
            get {
                return ResourceManager.GetString("FOLLOWING_WARNING_DURING_GROUP_EDITING", resourceCulture);
            }
        }
        
        public static string FOR_OID_VALUE_TEMPLATE {
            get {
                return ResourceManager.GetString("FOR_OID_VALUE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FOUND_ITEMS_TEMPLATE {
            get {
                return ResourceManager.GetString("FOUND_ITEMS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FROM_MANHOLE {
            get {
                return ResourceManager.GetString("FROM_MANHOLE", resourceCulture);
            }
        }
        
        public static string GEOMETRY_DEFINITION_NODE_REPROJECTING_ISSUE {
            get {
                return ResourceManager.GetString("GEOMETRY_DEFINITION_NODE_REPROJECTING_ISSUE", resourceCulture);
            }
        }
        
        public static string GROUP_EDITING_OPERATION {
            get {
                return ResourceManager.GetString("GROUP_EDITING_OPERATION", resourceCulture);
            }
        }
        
        public static string GROUP_EDITING_SELECTED_FROM {
            get {
                return ResourceManager.GetString("GROUP_EDITING_SELECTED_FROM", resourceCulture);
            }
        }
        
        public static string GUID_FIELD_DOESNT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("GUID_FIELD_DOESNT_EXIST_TEMPLATE", resourceCulture);
            }
        }
        
        public static string HE_DWF_FLOW {
            get {
                return ResourceManager.GetString("HE_DWF_FLOW", resourceCulture);
            }
        }
        
        public static string HE_DWF_LOWER_LEVEL {
            get {
                return ResourceManager.GetString("HE_DWF_LOWER_LEVEL", resourceCulture);
            }
        }
        
        public static string HE_DWF_UPPER_LEVEL {
            get {
                return ResourceManager.GetString("HE_DWF_UPPER_LEVEL", resourceCulture);
            }
        }
        
        public static string HE_DWF_VELOCITY {
            get {
                return ResourceManager.GetString("HE_DWF_VELOCITY", resourceCulture);
            }
        }
        
        public static string HE_DWF_WATER_LEVEL {
            get {
                return ResourceManager.GetString("HE_DWF_WATER_LEVEL", resourceCulture);
            }
        }
        
        public static string HE_MAX_FLOW {
            get {
                return ResourceManager.GetString("HE_MAX_FLOW", resourceCulture);
            }
        }
        
        public static string HE_MAX_LOWER_LEVEL {
            get {
                return ResourceManager.GetString("HE_MAX_LOWER_LEVEL", resourceCulture);
            }
        }
        
        public static string HE_MAX_UPPER_LEVEL {
            get {
                return ResourceManager.GetString("HE_MAX_UPPER_LEVEL", resourceCulture);
            }
        }
        
        public static string ID_CONTAINS_LINE_BREAK {
            get {
                return ResourceManager.GetString("ID_CONTAINS_LINE_BREAK", resourceCulture);
            }
        }
        
        public static string ID_IN_SOURCE_DATA_IS_TOO_LONG_TEMPLATE {
            get {
                return ResourceManager.GetString("ID_IN_SOURCE_DATA_IS_TOO_LONG_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ID_OF_AREA_IS_TOO_LONG_TO_ADD_PREFIX_FOR_SPLIT_TEMPLATE {
            get {
                return ResourceManager.GetString("ID_OF_AREA_IS_TOO_LONG_TO_ADD_PREFIX_FOR_SPLIT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string IGNORING_DATASET_WITH_NO_ID {
            get {
                return ResourceManager.GetString("IGNORING_DATASET_WITH_NO_ID", resourceCulture);
            }
        }
        
        public static string IMPORT_CAPTION {
            get {
                return ResourceManager.GetString("IMPORT_CAPTION", resourceCulture);
            }
        }
        
        public static string IMPORT_ERROR_CAPTION {
            get {
                return ResourceManager.GetString("IMPORT_ERROR_CAPTION", resourceCulture);
            }
        }
        
        public static string IMPORT_ERROR_TEMPLATE {
            get {
                return ResourceManager.GetString("IMPORT_ERROR_TEMPLATE", resourceCulture);
            }
        }
        
        public static string IMPORT_IS_COMPLETED {
            get {
                return ResourceManager.GetString("IMPORT_IS_COMPLETED", resourceCulture);
            }
        }
        
        public static string IMPORT_IS_NOT_COMPLETED {
            get {
                return ResourceManager.GetString("IMPORT_IS_NOT_COMPLETED", resourceCulture);
            }
        }
        
        public static string IMPORT_RESULTS {
            get {
                return ResourceManager.GetString("IMPORT_RESULTS", resourceCulture);
            }
        }
        
        public static string IMPORT_STATUS {
            get {
                return ResourceManager.GetString("IMPORT_STATUS", resourceCulture);
            }
        }
        
        public static string IMPORT_WIZARD_FIELD_MAPPING_NUMBER_OF_MATCHING {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_FIELD_MAPPING_NUMBER_OF_MATCHING", resourceCulture);
            }
        }
        
        public static string IMPORT_WIZARD_WARNING {
            get {
                return ResourceManager.GetString("IMPORT_WIZARD_WARNING", resourceCulture);
            }
        }
        
        public static string IN_OR_OUT_DATASET_TYPE_IS_WRONG {
            get {
                return ResourceManager.GetString("IN_OR_OUT_DATASET_TYPE_IS_WRONG", resourceCulture);
            }
        }
        
        public static string INCOMPATIBLE_COORDINAT_SYSTEM_ON_IMPORT {
            get {
                return ResourceManager.GetString("INCOMPATIBLE_COORDINAT_SYSTEM_ON_IMPORT", resourceCulture);
            }
        }
        
        public static string INCOMPATIBLE_COORDINATE_SYSTEM_FOR_SIMULATION_QUESTION {
            get {
                return ResourceManager.GetString("INCOMPATIBLE_COORDINATE_SYSTEM_FOR_SIMULATION_QUESTION", resourceCulture);
            }
        }
        
        public static string INCONSISTENT_PROJECT_FILE_STRUCTURE {
            get {
                return ResourceManager.GetString("INCONSISTENT_PROJECT_FILE_STRUCTURE", resourceCulture);
            }
        }
        
        public static string INFO_COUNT_TEMPLATE {
            get {
                return ResourceManager.GetString("INFO_COUNT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string INFORMATION_CAPTION {
            get {
                return ResourceManager.GetString("INFORMATION_CAPTION", resourceCulture);
            }
        }
        
        public static string INFORMATION_SELECTION_WAS_SUCCESSFULLY_REPLASED {
            get {
                return ResourceManager.GetString("INFORMATION_SELECTION_WAS_SUCCESSFULLY_REPLASED", resourceCulture);
            }
        }
        
        public static string INSERT_OR_UPDATE_OBJECTS {
            get {
                return ResourceManager.GetString("INSERT_OR_UPDATE_OBJECTS", resourceCulture);
            }
        }
        
        public static string INSERT_OR_UPDATE_OBJECTS_TOOLTIP {
            get {
                return ResourceManager.GetString("INSERT_OR_UPDATE_OBJECTS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INTERNAL_ERROR", resourceCulture);
            }
        }
        
        public static string INVALID_PATH_WARNING {
            get {
                return ResourceManager.GetString("INVALID_PATH_WARNING", resourceCulture);
            }
        }
    }
}
