/*
 * Factory for the He7 longitudinal profile dialog that replaces the pipe-bottom-from-slope command
 * with the He7 InterpolatePipeBottomFromSlope, built from the base factory's project and precision
 * and passed through InitializeCommand.
 */
using FOG.Interfaces;
using FOG.Project.Profile.Commands;

namespace FOG.Project.HystemExtran7.Network.Profile.Commands {
    internal class He7LongitudinalProfileCommandsFactory : LongitudalProfileDialogCommandsFactory {
        public He7LongitudinalProfileCommandsFactory(IFogProject project) : base(project) { }

        public override ILongitudalProfileCommand CreateCommandPipeBottomFromSlope(double slope, bool fromFirstElevationValue, bool adaptManholes) {
            return InitializeCommand(
                new Interpolate.InterpolatePipeBottomFromSlope(m_project, m_precision, slope, fromFirstElevationValue, adaptManholes)
            );
        }
    }
}
