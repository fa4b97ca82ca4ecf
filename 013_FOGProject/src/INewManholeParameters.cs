/*
 * The type, level and prototype row used to create a new manhole.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public interface INewManholeParameters
    {
        short Type { get; set; }

        double Level { get; set; }

        IFogRow ManholePrototype { get; set; }
    }
}
