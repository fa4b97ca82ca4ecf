namespace FOG.Common
{
    /// <summary>
    /// Kinds of workspaces the program opens and creates by path.
    /// </summary>
    public enum WorkspaceType
    {
        /// <summary>A file geodatabase (a ".gdb" folder).</summary>
        FileGeodatabase,
        /// <summary>A personal geodatabase (an ".mdb" file).</summary>
        PersonalGeodatabase,
        /// <summary>A folder: of shapefiles, or a file geodatabase (a ".gdb" folder).</summary>
        FileSystem,
        /// <summary>A personal or file geodatabase, told apart by the path's extension.</summary>
        MdbOrGdb,

        FileGDB = FileGeodatabase,
        FileGdb = FileGeodatabase,
        GDB = FileGeodatabase,
        Gdb = FileGeodatabase,
        Geodatabase = FileGeodatabase,
        ArcFMGeodatabase = MdbOrGdb,
        Database = PersonalGeodatabase,
        RelationalDataBase = PersonalGeodatabase,
        File = FileGeodatabase,
        FILE = FileGeodatabase
    }
}
