/*
 * A named evaporation record with a comment, a time pattern, an optional evaporation height and a
 * flag for evaporation from rain.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7Evaporation : IFogParameter, IDistinguishable, IRenamable
    {
        string Comment { get; set; }

        string TimePattern { get; set; }

        double? EvaporationHeight { get; set; }

        bool EvaporationFromRain { get; set; }

        new string Name { get; set; }
    }
}
