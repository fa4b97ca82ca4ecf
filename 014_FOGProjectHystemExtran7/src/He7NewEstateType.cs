/*
 * New estate surface types stored as short values starting at 1.
 */
namespace FOG.Project.HystemExtran7 {

    internal enum He7NewEstateType : short {
        Buildings = 1,
        Roads = 2,
        Green = 3,
        Water = 4
    }
}
