/*
 * Settings for a new network path: path-wide values, per-manhole levels and per-pipe lengths, plus
 * factories for the parameters of each pipe and each manhole.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
    public interface INewNetworkPathParameters
    {
        IList<IManholeLevels> ManholeLevelsCollection { get; }

        IList<double> PipeLengths { get; }

        double TotalLength { get; set; }

        double Diameter { get; set; }

        double StartLevel { get; set; }

        double EndLevel { get; set; }

        short Type { get; set; }

        string SubType { get; set; }

        bool Design { get; set; }

        double BelowTerrain { get; set; }

        double Slope { get; set; }

        double PreciseSlope { get; set; }

        bool CreateConnectionPoints { get; set; }

        IFogRow ManholePrototype { get; set; }

        /// <summary>
        /// Pipe parameters are requested by pipe index, while manhole parameters take no argument.
        /// </summary>
        INewPipeParameters CreatePipeParameters(int pipeIndex);

        INewManholeParameters CreateManholeParameters();
    }
}
