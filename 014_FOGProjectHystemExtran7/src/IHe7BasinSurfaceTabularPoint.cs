/*
 * A table point pairing a Height with a Surface value, both plain doubles.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    public interface IHe7BasinSurfaceTabularPoint : IFogSpecialTablePoint
    {
        double Height { get; set; }

        double Surface { get; set; }
    }
}
