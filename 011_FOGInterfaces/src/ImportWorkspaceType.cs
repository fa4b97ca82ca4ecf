namespace FOG.Interfaces
{
    /// <summary>
    /// Values are stored as numbers; add new ones at the end.
    /// </summary>
    public enum ImportWorkspaceType
    {
        Unknown = 0,
        GDB = 1,
        MDB = 2,
        CAD = 3,
        Shapefile = 4,
        Other = 5,
        Excel = 6,
        SDE = 7,
        SQL = 8,
        Layer = 9,

        // Other names the callers use for the same workspace types.
        NotSupported = Unknown,
        NotDefined = Unknown,
        none = Unknown,
        Geodatabase = GDB,
        GeoDatabase = GDB,
        FileGDBWorkspace = GDB,
        PersonalGeodatabase = MDB,
        PersonalGeodatabaseWorkspace = MDB,
        MDb1998to2003 = MDB,
        MDb = MDB,
        mdb = MDB,
        Database = MDB,
        Cad = CAD,
        CadWorkspace = CAD,
        Dwg = CAD,
        ShapefilesFolder = Shapefile,
        ShapeWorkspace = Shapefile,
        ShapeFileFeatureClass = Shapefile,
        ExcelWorkspace = Excel,
        SdeWorkspace = SDE,
        SqlWorkspace = SQL,
        Csv = 10,
        VectorData = 11,
        RasterData = 12,
        MapInfoMif = 13,
        GeotiffData = 14
    }
}
