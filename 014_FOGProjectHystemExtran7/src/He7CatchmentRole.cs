/*
 * Catchment roles stored as short values starting at 0.
 */
namespace FOG.Project.HystemExtran7 {

    internal enum He7CatchmentRole : short {
        Catchment = 0,
        NewHousingEstate = 1,
        LandParcel = 2
    }
}
