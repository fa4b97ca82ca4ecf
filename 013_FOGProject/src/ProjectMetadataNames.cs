/*
 * Keys under which fields are registered, read and written; literal strings used elsewhere, such
 * as "Engine" or "Last Modified", must match these exactly.
 */
namespace FOG.Project
{
	public class ProjectMetadataNames
	{
		public const string LAST_MODIFIED = "Last Modified";

		public const string LAST_USER = "Last User";

		public const string ENGINE = "Engine";
		public const string NAME = "Model (Folder) Name";
		public const string MODEL_PATH = "Model Path";
		public const string VERSION = "Version";
		/// <summary>
		/// The key text is Build, the field Update fills with the application version.
		/// </summary>
		public const string FOG_VERSION = "Build";
		/// <summary>
		/// Project database version
		/// </summary>
		public const string DATABASE_VERSION = "Database version";
		public const string PROJECT_ID = "Project ID";
		public const string COMPUTATION_PATH = "Computation Path";
		public const string RASTER_DATASET_WORKSPACE_PATH = "Raster dataset workspace path";
		public const string RASTER_DATASET_NAME = "Raster dataset name";
		public const string PREFIX = "Prefix";
		public const string DESCRIPTION = "Description";
		public const string MAP_SPATIAL_REFERENCE_CODE = "Map Spatial Reference";

		public const string INITIALIZED = "Initialized";

		/// <summary>
		/// Same text as NAME, so both refer to the one registered field.
		/// </summary>
		public const string MODEL_FOLDER_NAME = "Model (Folder) Name";

		public const string LANGUAGE = "Language";

		public const string TIME_ZONE_ID = "Time Zone Id";

		
	}
}
