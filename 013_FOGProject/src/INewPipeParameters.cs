/*
 * The values for creating one pipe: diameter, the levels at both ends, length, type, design flag
 * and two slope values.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public interface INewPipeParameters
    {
        double Diameter { get; set; }

        double FromLevel { get; set; }

        double ToLevel { get; set; }

        double Length { get; set; }

        short Type { get; set; }

        bool Design { get; set; }

        double Slope { get; set; }

        double PreciseSlope { get; set; }
    }
}
