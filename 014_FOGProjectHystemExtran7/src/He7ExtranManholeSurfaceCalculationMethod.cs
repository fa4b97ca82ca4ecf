/*
 * Automatic, global or individual manhole surface definition, as short codes 0 to 2.
 */
namespace FOG.Project.HystemExtran7
{
    public enum He7ExtranManholeSurfaceCalculationMethod : short
    {
        Automatic = 0,
        GlobalDefinition = 1,
        IndividualDefinition = 2
    }
}
