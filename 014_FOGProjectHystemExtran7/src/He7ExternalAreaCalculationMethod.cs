/*
 * Holds only SCS, as code 1; the default value 0 matches no member.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7ExternalAreaCalculationMethod : short
    {
        SCS = 1
    }
}
