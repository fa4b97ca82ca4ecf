namespace FOG.Interfaces
{
    /// <summary>
    /// Types of workspace hive locations
    /// </summary>
    public enum WorkspaceHiveType
    { 
        /// <summary>
        /// Workspace kept on the local machine.
        /// </summary>
        MyPC ,
        /// <summary>
        /// Workspace kept in the server repository.
        /// </summary>
        Server ,
        External
    }
}
