/*
 * Holds one settable boolean, UseSelection, and has no logic of its own.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal class He7CatchmentCalculationParameters
    {
        public bool UseSelection { get; set; }
    }
}
