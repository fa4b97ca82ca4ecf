/*
 * Building classes as short codes: -1 Unknown, 0 UserDefined, 1 to 4 named kinds.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7BuildingClass : short
    {
        Unknown = -1,
        UserDefined = 0,
        RuralAreas = 1,
        ResidentialAreas = 2,
        TownCentersAndIndustrialAreas = 3,
        UndergroundTransportationSystems = 4
    }
}
