/*
 * Source workspace kinds for data import, numbered from Unknown at zero to Layer at nine.
 */
namespace FOG.Interfaces
{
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
        Layer = 9
    }
}
