namespace FOG.Project.HystemExtran7.FOG2DTools
{
    /// <summary>
    /// Fixed names and extensions for 2D model and result storage. Changing any of them stops
    /// existing folders and geodatabases from being found by name.
    /// </summary>
    public static class Constants2D
    {
        /// <summary>
        /// File extension for model directories.
        /// </summary>
        public const string MODEL_DIR_EXTENSION = ".model";

        /// <summary>
        /// File extension for definition file in model directories.
        /// </summary>
        public const string MODEL_DEFINITION_EXTENSION = ".def";

        /// <summary>
        /// File extension for result directories.
        /// </summary>
        public const string RESULT_DIR_EXTENSION = ".result";

        /// <summary>
        /// Name of result workspace.
        /// </summary>
        public const string RESULT_GDB_NAME = "Result2D.gdb";

        /// <summary>
        /// Name of model workspace.
        /// </summary>
        public const string MODEL_GDB_NAME = "Model2D.gdb";

        /// <summary>
        /// Gets the feature class name.
        /// </summary>
        /// <value>
        /// The FC name.
        /// </value>
        public const string TOPO_DECIMATED_FEATURE_CLASS_NAME = "Topo_decimated";

        /// <summary>
        /// Gets the feature class name.
        /// </summary>
        /// <value>
        /// The FC name.
        /// </value>
        public const string TOPO_FEATURE_CLASS_NAME = "Topo";
    }
}
