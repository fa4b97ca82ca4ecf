/*
 * A table point pairing a water level with a Manning-Strickler value, both plain doubles.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7Groundclass2DTabularPoint : IFogSpecialTablePoint
    {
        double Waterlevel { get; set; }

        double ManningStricklerValue { get; set; }
    }
}
