/*
 * Holds the options for creating missing manholes: a new-manhole tolerance, which the constructor
 * sets to the snapping distance, and three flags for pipe selection and for deriving the new
 * manhole's name.
 */
using System;
using FOG.Common;

namespace FOG.Project.Network.MissingManholes
{
    public class CreateMissingManholeParameters
    {
        public const Double SNAPPING_DISTANCE_IN_METERS = 0.1;

        public CreateMissingManholeParameters()
        {
            NewManholseTolerance = SNAPPING_DISTANCE_IN_METERS;
        }

        public Double NewManholseTolerance { get; set; }

        public Boolean UseSelectedPipes { get; set; }

        public Boolean PipeSelectionExists { get; set; }

        public Boolean TryDeriveNewManholeNameFromReferenceInPipe { get; set; }
    }
}
