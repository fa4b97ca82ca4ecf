namespace FOG.Project.HystemExtran7.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FOG.Project.HystemExtran7.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ABORTED {
            get {
                return ResourceManager.GetString("ABORTED", resourceCulture);
            }
        }

        public static string ADAPT_MEASUREMENT_TYPE_TASK {
            get {
                return ResourceManager.GetString("ADAPT_MEASUREMENT_TYPE_TASK", resourceCulture);
            }
        }

        public static string ADAPT_OAK_SCENARIOS {
            get {
                return ResourceManager.GetString("ADAPT_OAK_SCENARIOS", resourceCulture);
            }
        }

        public static string ADAPT_RESULT_DATABASE_EXTENSIONS_TO_HE8 {
            get {
                return ResourceManager.GetString("ADAPT_RESULT_DATABASE_EXTENSIONS_TO_HE8", resourceCulture);
            }
        }

        public static string AGGREGATE_BUILDINGS_COMMAND {
            get {
                return ResourceManager.GetString("AGGREGATE_BUILDINGS_COMMAND", resourceCulture);
            }
        }

        public static string AGGREGATION_DISTANCE {
            get {
                return ResourceManager.GetString("AGGREGATION_DISTANCE", resourceCulture);
            }
        }

        public static string ALIAS_SEALED_AREA {
            get {
                return ResourceManager.GetString("ALIAS_SEALED_AREA", resourceCulture);
            }
        }

        public static string ALIAS_SEALING_DEGREE {
            get {
                return ResourceManager.GetString("ALIAS_SEALING_DEGREE", resourceCulture);
            }
        }

        public static string ALIAS_TOTAL_AREA {
            get {
                return ResourceManager.GetString("ALIAS_TOTAL_AREA", resourceCulture);
            }
        }

        public static string AMBIGIOUS_NAME_TEMPLATE {
            get {
                return ResourceManager.GetString("AMBIGIOUS_NAME_TEMPLATE", resourceCulture);
            }
        }

        public static string AMOUNT {
            get {
                return ResourceManager.GetString("AMOUNT", resourceCulture);
            }
        }

        public static string AND_FURTHER_OBJECTS_TEMPLATE {
            get {
                return ResourceManager.GetString("AND_FURTHER_OBJECTS_TEMPLATE", resourceCulture);
            }
        }

        public static string APPLY_DIFFERENCES {
            get {
                return ResourceManager.GetString("APPLY_DIFFERENCES", resourceCulture);
            }
        }

        public static string AREA {
            get {
                return ResourceManager.GetString("AREA", resourceCulture);
            }
        }

        public static string AREA_CALC_CALCULATE_FOR_ESTATE_AEAS {
            get {
                return ResourceManager.GetString("AREA_CALC_CALCULATE_FOR_ESTATE_AEAS", resourceCulture);
            }
        }

        public static string AREA_CALC_CALCULATING_MODEL_INFLOW_FOR_POINT_SOURCES {
            get {
                return ResourceManager.GetString("AREA_CALC_CALCULATING_MODEL_INFLOW_FOR_POINT_SOURCES", resourceCulture);
            }
        }

        public static string AREA_CALC_CALCULATING_RESULTS_FROM {
            get {
                return ResourceManager.GetString("AREA_CALC_CALCULATING_RESULTS_FROM", resourceCulture);
            }
        }

        public static string AREA_CALC_CALCULATING_STATISTICS_FOR {
            get {
                return ResourceManager.GetString("AREA_CALC_CALCULATING_STATISTICS_FOR", resourceCulture);
            }
        }

        public static string AREA_CALC_INTERSECTING_WITH_CATCHMENTS {
            get {
                return ResourceManager.GetString("AREA_CALC_INTERSECTING_WITH_CATCHMENTS", resourceCulture);
            }
        }

        public static string AREA_CALC_NOT_POSSIBLE_DUE_TO_DAMAGED_GEOMETRIES_TEMPLATE {
            get {
                return ResourceManager.GetString("AREA_CALC_NOT_POSSIBLE_DUE_TO_DAMAGED_GEOMETRIES_TEMPLATE", resourceCulture);
            }
        }

        public static string AREA_CALCULATION_OPERATION {
            get {
                return ResourceManager.GetString("AREA_CALCULATION_OPERATION", resourceCulture);
            }
        }

        public static string AREA_CALCULATION_SITE_INTERSECTION_DISCOVERED {
            get {
                return ResourceManager.GetString("AREA_CALCULATION_SITE_INTERSECTION_DISCOVERED", resourceCulture);
            }
        }

        public static string AREA_CALCULATION_SITE_INTERSECTION_PRIORITY {
            get {
                return ResourceManager.GetString("AREA_CALCULATION_SITE_INTERSECTION_PRIORITY", resourceCulture);
            }
        }

        public static string AREA_CALCULATION_SITE_INTERSECTION_SAME_LAYER_AND_SAME_SEALING_DEGREE {
            get {
                return ResourceManager.GetString("AREA_CALCULATION_SITE_INTERSECTION_SAME_LAYER_AND_SAME_SEALING_DEGREE", resourceCulture);
            }
        }

        public static string AREA_COVERAGE_DEGREE_OF_CATCHMENT_GREATER_THAN_TEMPLATE {
            get {
                return ResourceManager.GetString("AREA_COVERAGE_DEGREE_OF_CATCHMENT_GREATER_THAN_TEMPLATE", resourceCulture);
            }
        }

        public static string AREA_DITCH {
            get {
                return ResourceManager.GetString("AREA_DITCH", resourceCulture);
            }
        }

        public static string AREA_INFILTRATION {
            get {
                return ResourceManager.GetString("AREA_INFILTRATION", resourceCulture);
            }
        }

        public static string AREA_OF_LAYER_HAS_NO_UNIQUE_NAME {
            get {
                return ResourceManager.GetString("AREA_OF_LAYER_HAS_NO_UNIQUE_NAME", resourceCulture);
            }
        }

        public static string AREA_TROUGH {
            get {
                return ResourceManager.GetString("AREA_TROUGH", resourceCulture);
            }
        }

        public static string AREA_TYPE_BUILDING {
            get {
                return ResourceManager.GetString("AREA_TYPE_BUILDING", resourceCulture);
            }
        }

        public static string AREA_TYPE_BUILDING1 {
            get {
                return ResourceManager.GetString("AREA_TYPE_BUILDING1", resourceCulture);
            }
        }

        public static string AREA_TYPE_EXTERNAL_AREA {
            get {
                return ResourceManager.GetString("AREA_TYPE_EXTERNAL_AREA", resourceCulture);
            }
        }

        public static string AREA_TYPE_GREEN {
            get {
                return ResourceManager.GetString("AREA_TYPE_GREEN", resourceCulture);
            }
        }

        public static string AREA_TYPE_GREEN1 {
            get {
                return ResourceManager.GetString("AREA_TYPE_GREEN1", resourceCulture);
            }
        }

        public static string AREA_TYPE_ROAD {
            get {
                return ResourceManager.GetString("AREA_TYPE_ROAD", resourceCulture);
            }
        }

        public static string AREA_TYPE_ROAD1 {
            get {
                return ResourceManager.GetString("AREA_TYPE_ROAD1", resourceCulture);
            }
        }

        public static string AREA_TYPE_SANITARY {
            get {
                return ResourceManager.GetString("AREA_TYPE_SANITARY", resourceCulture);
            }
        }

        public static string AREA_TYPE_WATER {
            get {
                return ResourceManager.GetString("AREA_TYPE_WATER", resourceCulture);
            }
        }

        public static string AREA_TYPE_WATER1 {
            get {
                return ResourceManager.GetString("AREA_TYPE_WATER1", resourceCulture);
            }
        }

        public static string AREA_TYPES_2D {
            get {
                return ResourceManager.GetString("AREA_TYPES_2D", resourceCulture);
            }
        }

        public static string AREAS_ASSIGNED_TO_PIPES {
            get {
                return ResourceManager.GetString("AREAS_ASSIGNED_TO_PIPES", resourceCulture);
            }
        }

        public static string ARGUMENT_IS_OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("ARGUMENT_IS_OUT_OF_RANGE", resourceCulture);
            }
        }

        public static string ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION {
            get {
                return ResourceManager.GetString("ASSIGN_BUILDINGS_TO_2D_BUILDINGS_OPERATION", resourceCulture);
            }
        }

        public static string ASSIGN_INLETS_TO_MANHOLES_OPERATION {
            get {
                return ResourceManager.GetString("ASSIGN_INLETS_TO_MANHOLES_OPERATION", resourceCulture);
            }
        }

        public static string ASSIGN_RAINGAUGES {
            get {
                return ResourceManager.GetString("ASSIGN_RAINGAUGES", resourceCulture);
            }
        }

        public static string ASSIGNING_CAPTION {
            get {
                return ResourceManager.GetString("ASSIGNING_CAPTION", resourceCulture);
            }
        }

        public static string ASSIGNMENT_OF_INLET_NOT_TO_OUTLET {
            get {
                return ResourceManager.GetString("ASSIGNMENT_OF_INLET_NOT_TO_OUTLET", resourceCulture);
            }
        }

        public static string ASSIGNMENT_OF_INLET_ONLY_TO_COUPLING_MANHOLE {
            get {
                return ResourceManager.GetString("ASSIGNMENT_OF_INLET_ONLY_TO_COUPLING_MANHOLE", resourceCulture);
            }
        }

        public static string AT_LEAST_ONE_EDGE_MUST_BE_SELECTED {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_EDGE_MUST_BE_SELECTED", resourceCulture);
            }
        }

        public static string ATTEMPTING_ASSIGNMENT_TO_SOURCE_WITH_EMPTY_NAME {
            get {
                return ResourceManager.GetString("ATTEMPTING_ASSIGNMENT_TO_SOURCE_WITH_EMPTY_NAME", resourceCulture);
            }
        }

        public static string ATTRIBUTES {
            get {
                return ResourceManager.GetString("ATTRIBUTES", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_CATCHMENT_BOUDARY_TO_NEAREST {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_CATCHMENT_BOUDARY_TO_NEAREST", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_CATCHMENT_BOUNDARY_TO_CENTROID {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_CATCHMENT_BOUNDARY_TO_CENTROID", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_CATCHMENT_CENTROID_TO_CENTROID {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_CATCHMENT_CENTROID_TO_CENTROID", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_CATCHMENT_CENTROID_TO_NEAREST {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_CATCHMENT_CENTROID_TO_NEAREST", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_DIALOG_USE_CATCHMENTS {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_DIALOG_USE_CATCHMENTS", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_DIALOG_USE_SITE_DATA {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_DIALOG_USE_SITE_DATA", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_LOCATION_SITE_DATA_ALL_GEOMETRIC {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_LOCATION_SITE_DATA_ALL_GEOMETRIC", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_LOCATION_SITE_DATA_OUTSIDE_CATCHMENTS {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_LOCATION_SITE_DATA_OUTSIDE_CATCHMENTS", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_CENTROID {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_CENTROID", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_NEAREST {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_NEAREST", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_CENTROID {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_CENTROID", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_NEAREST {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_NEAREST", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_CENTROID {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_CENTROID", resourceCulture);
            }
        }

        public static string AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_NEAREST {
            get {
                return ResourceManager.GetString("AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_NEAREST", resourceCulture);
            }
        }

        public static string BASIN {
            get {
                return ResourceManager.GetString("BASIN", resourceCulture);
            }
        }

        public static string BASIN_CURVE_ABSOLUTE_HEIGHT {
            get {
                return ResourceManager.GetString("BASIN_CURVE_ABSOLUTE_HEIGHT", resourceCulture);
            }
        }

        public static string BASIN_CURVE_HEIGHT {
            get {
                return ResourceManager.GetString("BASIN_CURVE_HEIGHT", resourceCulture);
            }
        }

        public static string BASIN_CURVE_SURFACE {
            get {
                return ResourceManager.GetString("BASIN_CURVE_SURFACE", resourceCulture);
            }
        }

        public static string BASIN_CURVE_VOLUME {
            get {
                return ResourceManager.GetString("BASIN_CURVE_VOLUME", resourceCulture);
            }
        }

        public static string BASIN_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("BASIN_EDITOR_TITLE", resourceCulture);
            }
        }

        public static string BASIN_GROUP_NAME {
            get {
                return ResourceManager.GetString("BASIN_GROUP_NAME", resourceCulture);
            }
        }

        public static string BASIN_STORAGE_LEVEL {
            get {
                return ResourceManager.GetString("BASIN_STORAGE_LEVEL", resourceCulture);
            }
        }

        public static string BASIN_STORAGE_LEVEL_SHORT {
            get {
                return ResourceManager.GetString("BASIN_STORAGE_LEVEL_SHORT", resourceCulture);
            }
        }

        public static string BEGIN_REPORT_AFTER_SIMULATION_PERIOD {
            get {
                return ResourceManager.GetString("BEGIN_REPORT_AFTER_SIMULATION_PERIOD", resourceCulture);
            }
        }

        public static string BOUNDARY_CONDITION_GROUP_NAME {
            get {
                return ResourceManager.GetString("BOUNDARY_CONDITION_GROUP_NAME", resourceCulture);
            }
        }

        public static string BOUNDARY_CONDITION_TYPE {
            get {
                return ResourceManager.GetString("BOUNDARY_CONDITION_TYPE", resourceCulture);
            }
        }

        public static string BOUNDARY_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("BOUNDARY_EDITOR_TITLE", resourceCulture);
            }
        }

        public static string BOUNDARY_GROUP_NAME {
            get {
                return ResourceManager.GetString("BOUNDARY_GROUP_NAME", resourceCulture);
            }
        }

        public static string BOUNDARY_TYPE {
            get {
                return ResourceManager.GetString("BOUNDARY_TYPE", resourceCulture);
            }
        }

        public static string BREAKLINE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("BREAKLINE_EDITOR_TITLE", resourceCulture);
            }
        }

        public static string BREAKLINE_GROUP_NAME {
            get {
                return ResourceManager.GetString("BREAKLINE_GROUP_NAME", resourceCulture);
            }
        }

        public static string BUILDING_2D_REFERENCE_IN_BUILDING_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("BUILDING_2D_REFERENCE_IN_BUILDING_DOES_NOT_EXIST", resourceCulture);
            }
        }

        public static string BUILDING_AND_MEASURE_TYPE {
            get {
                return ResourceManager.GetString("BUILDING_AND_MEASURE_TYPE", resourceCulture);
            }
        }

        public static string BUILDING_AREA {
            get {
                return ResourceManager.GetString("BUILDING_AREA", resourceCulture);
            }
        }

        public static string BUILDING_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("BUILDING_EDITOR_TITLE", resourceCulture);
            }
        }

        public static string BUILDING_GROUP_NAME {
            get {
                return ResourceManager.GetString("BUILDING_GROUP_NAME", resourceCulture);
            }
        }

        public static string BUILDING_TYPE {
            get {
                return ResourceManager.GetString("BUILDING_TYPE", resourceCulture);
            }
        }

        public static string C_HAZEN_WILLIAMS {
            get {
                return ResourceManager.GetString("C_HAZEN_WILLIAMS", resourceCulture);
            }
        }

        public static string CACHING_EXISTING_MANHOLE_COORDINATES {
            get {
                return ResourceManager.GetString("CACHING_EXISTING_MANHOLE_COORDINATES", resourceCulture);
            }
        }

        public static string CACHMENT_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("CACHMENT_EDITOR_TITLE", resourceCulture);
            }
        }

        public static string CALCULATING_VOLUMES {
            get {
                return ResourceManager.GetString("CALCULATING_VOLUMES", resourceCulture);
            }
        }

        public static string CANNOT_CREATE_CATCHMENT_PIPE_DOES_NOT_EXIST_TEMPLATE {
            get {
                return ResourceManager.GetString("CANNOT_CREATE_CATCHMENT_PIPE_DOES_NOT_EXIST_TEMPLATE", resourceCulture);
            }
        }

        public static string CANNOT_IMPORT_MANHOLES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_MANHOLES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED", resourceCulture);
            }
        }

        public static string CANNOT_IMPORT_POINT_SOURCES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED {
            get {
                return ResourceManager.GetString("CANNOT_IMPORT_POINT_SOURCES_FROM_PURE_TABLE_WITHOUT_COORDINATES_MAPPED", resourceCulture);
            }
        }

        public static string CANNOT_INTERPRET_RANGE_OF_TIMESTEPS {
            get {
                return ResourceManager.GetString("CANNOT_INTERPRET_RANGE_OF_TIMESTEPS", resourceCulture);
            }
        }

        public static string CANNOT_NOT_FIND_CONTROL_SECTION_RESULTS_TEMPLATE {
            get {
                return ResourceManager.GetString("CANNOT_NOT_FIND_CONTROL_SECTION_RESULTS_TEMPLATE", resourceCulture);
            }
        }

        public static string CANT_ASSIGN_BECAUSE_OF_EMPTY_NAME {
            get {
                return ResourceManager.GetString("CANT_ASSIGN_BECAUSE_OF_EMPTY_NAME", resourceCulture);
            }
        }

        public static string CANT_CONVERT_CROSS_SECTION_WITHOUT_VALUES {
            get {
                return ResourceManager.GetString("CANT_CONVERT_CROSS_SECTION_WITHOUT_VALUES", resourceCulture);
            }
        }

        public static string CANT_CONVERT_TO_INVALID_CROSS_SECTION {
            get {
                return ResourceManager.GetString("CANT_CONVERT_TO_INVALID_CROSS_SECTION", resourceCulture);
            }
        }

        public static string CANT_COPY_RESULT_FILES {
            get {
                return ResourceManager.GetString("CANT_COPY_RESULT_FILES", resourceCulture);
            }
        }

        public static string CANT_CREATE_HE7_DATABASE {
            get {
                return ResourceManager.GetString("CANT_CREATE_HE7_DATABASE", resourceCulture);
            }
        }

        public static string CANT_INSERT_POINT_ON_FIRST_POSITION {
            get {
                return ResourceManager.GetString("CANT_INSERT_POINT_ON_FIRST_POSITION", resourceCulture);
            }
        }

        public static string CANT_LOAD_RESULT_FILE {
            get {
                return ResourceManager.GetString("CANT_LOAD_RESULT_FILE", resourceCulture);
            }
        }

        public static string CANT_OPEN_HE7_DATABASE {
            get {
                return ResourceManager.GetString("CANT_OPEN_HE7_DATABASE", resourceCulture);
            }
        }

        public static string CAPTION_CHOOSE_DATABASE {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_DATABASE", resourceCulture);
            }
        }

        public static string CAPTION_CHOOSE_DIRECTORY {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_DIRECTORY", resourceCulture);
            }
        }

        public static string CAPTION_CHOOSE_SHAPEFILE {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_SHAPEFILE", resourceCulture);
            }
        }

        public static string CAPTION_CHOOSE_SHAPEFILE_OR_FEATURECLASS {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_SHAPEFILE_OR_FEATURECLASS", resourceCulture);
            }
        }

        public static string CAPTION_CROSS_SECTION_VIEWER_WITH_NAME_AND_ID_TEMPLATE {
            get {
                return ResourceManager.GetString("CAPTION_CROSS_SECTION_VIEWER_WITH_NAME_AND_ID_TEMPLATE", resourceCulture);
            }
        }

        public static string CAPTION_EXPORT_DATA_TO_MDB {
            get {
                return ResourceManager.GetString("CAPTION_EXPORT_DATA_TO_MDB", resourceCulture);
            }
        }

        public static string CAPTION_EXPORT_TO_SON_FILE {
            get {
                return ResourceManager.GetString("CAPTION_EXPORT_TO_SON_FILE", resourceCulture);
            }
        }

        public static string CAPTION_IMPORT_DATA_FROM_MDB {
            get {
                return ResourceManager.GetString("CAPTION_IMPORT_DATA_FROM_MDB", resourceCulture);
            }
        }

        public static string CAPTION_IMPORT_DATA_FROM_SON_FILE {
            get {
                return ResourceManager.GetString("CAPTION_IMPORT_DATA_FROM_SON_FILE", resourceCulture);
            }
        }

        public static string CAPTION_IMPORT_WIZARD_ERROR {
            get {
                return ResourceManager.GetString("CAPTION_IMPORT_WIZARD_ERROR", resourceCulture);
            }
        }

        public static string CAPTION_INPUT_BOX {
            get {
                return ResourceManager.GetString("CAPTION_INPUT_BOX", resourceCulture);
            }
        }

        public static string CAPTION_MODEL_GENERATOR_READY {
            get {
                return ResourceManager.GetString("CAPTION_MODEL_GENERATOR_READY", resourceCulture);
            }
        }

        public static string CAPTION_SIMULATION_READY {
            get {
                return ResourceManager.GetString("CAPTION_SIMULATION_READY", resourceCulture);
            }
        }

        public static string CAPTION_VIEWER_WINDOW {
            get {
                return ResourceManager.GetString("CAPTION_VIEWER_WINDOW", resourceCulture);
            }
        }

        public static string CATCHMENT_ASSISTANT {
            get {
                return ResourceManager.GetString("CATCHMENT_ASSISTANT", resourceCulture);
            }
        }

        public static string CATCHMENT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("CATCHMENT_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string CATCHMENT_GROUP_NAME {
            get {
                return ResourceManager.GetString("CATCHMENT_GROUP_NAME", resourceCulture);
            }
        }

        public static string CATCHMENT_IS_RELATED_TO_MANY_CONNECTION_POINTS_TEMPLATE {
            get {
                return ResourceManager.GetString("CATCHMENT_IS_RELATED_TO_MANY_CONNECTION_POINTS_TEMPLATE", resourceCulture);
            }
        }

        public static string CATCHMENT_MUST_HAVE_STORM_CONNECTION {
            get {
                return ResourceManager.GetString("CATCHMENT_MUST_HAVE_STORM_CONNECTION", resourceCulture);
            }
        }

        public static string CATCHMENT_TYPE {
            get {
                return ResourceManager.GetString("CATCHMENT_TYPE", resourceCulture);
            }
        }

        public static string CATCHMENT_TYPE_COMBINED {
            get {
                return ResourceManager.GetString("CATCHMENT_TYPE_COMBINED", resourceCulture);
            }
        }

        public static string CATCHMENT_TYPE_SEPARATE {
            get {
                return ResourceManager.GetString("CATCHMENT_TYPE_SEPARATE", resourceCulture);
            }
        }

        public static string CATCHMENT_TYPE_STORM {
            get {
                return ResourceManager.GetString("CATCHMENT_TYPE_STORM", resourceCulture);
            }
        }

        public static string CATEGORY_BASIN_OVERFLOW {
            get {
                return ResourceManager.GetString("CATEGORY_BASIN_OVERFLOW", resourceCulture);
            }
        }

        public static string CATEGORY_INFLOW {
            get {
                return ResourceManager.GetString("CATEGORY_INFLOW", resourceCulture);
            }
        }

        public static string CATEGORY_KLAERUEBERLAUF {
            get {
                return ResourceManager.GetString("CATEGORY_KLAERUEBERLAUF", resourceCulture);
            }
        }

        public static string CATEGORY_OTHER {
            get {
                return ResourceManager.GetString("CATEGORY_OTHER", resourceCulture);
            }
        }

        public static string CATEGORY_THROTTLE_DISCHARGE {
            get {
                return ResourceManager.GetString("CATEGORY_THROTTLE_DISCHARGE", resourceCulture);
            }
        }

        public static string CELL_ELEVATION {
            get {
                return ResourceManager.GetString("CELL_ELEVATION", resourceCulture);
            }
        }

        public static string CELL_SIZE_BELOW_ALLOWED_VALUE_TEMPLATE {
            get {
                return ResourceManager.GetString("CELL_SIZE_BELOW_ALLOWED_VALUE_TEMPLATE", resourceCulture);
            }
        }

        public static string CHANGED {
            get {
                return ResourceManager.GetString("CHANGED", resourceCulture);
            }
        }

        public static string CHECK_2D_MODEL_ELEVATION_CONSISTENTY {
            get {
                return ResourceManager.GetString("CHECK_2D_MODEL_ELEVATION_CONSISTENTY", resourceCulture);
            }
        }

        public static string CHECKING_GEOMETRY_DESCRIPTION {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY_DESCRIPTION", resourceCulture);
            }
        }

        public static string CHECKING_GEOMETRY_FOR_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY_FOR_FEATURE_CLASS", resourceCulture);
            }
        }

        public static string CHECKING_GEOMETRY_TITLE {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY_TITLE", resourceCulture);
            }
        }

        public static string CHECKING_GEOMETRY_TITLE1 {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY_TITLE1", resourceCulture);
            }
        }

        public static string CLEAN_BREAKLINE_TOPOLOGY_COMMAND {
            get {
                return ResourceManager.GetString("CLEAN_BREAKLINE_TOPOLOGY_COMMAND", resourceCulture);
            }
        }

        public static string CLEARING_CONNECTION_INFORMATION_FOR_RUNNOFF_SOURCES {
            get {
                return ResourceManager.GetString("CLEARING_CONNECTION_INFORMATION_FOR_RUNNOFF_SOURCES", resourceCulture);
            }
        }

        public static string CLIP_LASERSCAN_COMMAND {
            get {
                return ResourceManager.GetString("CLIP_LASERSCAN_COMMAND", resourceCulture);
            }
        }

        public static string CLIP_TO_MODEL_BOUNDARY_OPERATION {
            get {
                return ResourceManager.GetString("CLIP_TO_MODEL_BOUNDARY_OPERATION", resourceCulture);
            }
        }

        public static string CLIPPING_RASTER {
            get {
                return ResourceManager.GetString("CLIPPING_RASTER", resourceCulture);
            }
        }

        public static string COLLECT_INFORMATION {
            get {
                return ResourceManager.GetString("COLLECT_INFORMATION", resourceCulture);
            }
        }

        public static string COLUMN_IN_POLYGON_LAYER_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("COLUMN_IN_POLYGON_LAYER_NOT_PROVIDED", resourceCulture);
            }
        }

        public static string COLUMN_IN_REFERENCE_POINT_LAYER_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("COLUMN_IN_REFERENCE_POINT_LAYER_NOT_PROVIDED", resourceCulture);
            }
        }

        public static string COLUMN_POINT_SOURCE_POLLUTANT_COMMENT {
            get {
                return ResourceManager.GetString("COLUMN_POINT_SOURCE_POLLUTANT_COMMENT", resourceCulture);
            }
        }

        public static string COLUMN_POINT_SOURCE_POLLUTANT_CONCENTRATION {
            get {
                return ResourceManager.GetString("COLUMN_POINT_SOURCE_POLLUTANT_CONCENTRATION", resourceCulture);
            }
        }

        public static string COLUMN_POINT_SOURCE_POLLUTANT_NAME {
            get {
                return ResourceManager.GetString("COLUMN_POINT_SOURCE_POLLUTANT_NAME", resourceCulture);
            }
        }
    }
}
