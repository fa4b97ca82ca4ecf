
/*
 * Creates longitudinal profile commands that can be passed to
 * ILongitudalProfileDialogCommands.ExecuteCommand. The commands assign manhole and pipe levels
 * from one another or from ground level, interpolate them, derive pipe bottoms from a slope, or
 * change their measurement status.
 */
namespace FOG.Interfaces
{
    public interface ILongitudalProfileDialogCommandsFactory
    {
        /// <summary>
        /// Takes a height and an AssignmentMode, as the two manhole height commands below do, while
        /// the top-to-ground-level command takes only the mode.
        /// </summary>
        ILongitudalProfileCommand CreateCommandBottomManholeToGroundLevel(double height, AssignmentMode mode);

        /// <summary>
        /// Besides the mode, two flags limit the command to manholes without structure and to
        /// manholes whose invert is higher than the pipe invert.
        /// </summary>
        ILongitudalProfileCommand CreateCommandBottomManholeToPipes(AssignmentMode mode,
                                                                        bool applyOnlyOnManholesWithoutStructure,
                                                                        bool applyOnlyWhereManholeInvertHigherThanPipeInvert);

        ILongitudalProfileCommand CreateCommandHightManholeByBottom(double height, AssignmentMode mode);

        ILongitudalProfileCommand CreateCommandHightManholeByTop(double height, AssignmentMode mode);

        /// <summary>
        /// The flag limits the command to places where the pipe invert is lower.
        /// </summary>
        ILongitudalProfileCommand CreateCommandPipesToBottomManhole(AssignmentMode mode, bool onlyWherePipeInvertLower);

        ILongitudalProfileCommand CreateCommandTopManholeToGroundLevel(AssignmentMode mode);

        /// <summary>
        /// The interpolation commands take an InterpolationMode instead of an AssignmentMode, one
        /// each for manhole top and bottom and pipe top and bottom.
        /// </summary>
        ILongitudalProfileCommand CreateCommandInterpolateTopManhole(InterpolationMode mode);

        ILongitudalProfileCommand CreateCommandInterpolateBottomManhole(InterpolationMode mode);



        ILongitudalProfileCommand CreateCommandInterpolateTopPipe(InterpolationMode mode);

        ILongitudalProfileCommand CreateCommandInterpolateBottomPipe(InterpolationMode mode);

        /// <summary>
        /// Takes the slope, a flag for starting from the first elevation value, and a flag for
        /// adapting the manholes as well.
        /// </summary>
        ILongitudalProfileCommand CreateCommandPipeBottomFromSlope(double slope, bool fromFirstElevationValue, bool adaptManholes);

        /// <summary>
        /// The status commands map one fogMeasurementTypes value to another, one for manholes and
        /// one for pipes.
        /// </summary>
        ILongitudalProfileCommand CreateCommandChangeManholeStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus);

        ILongitudalProfileCommand CreateCommandChangePipesStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus);
    }
}
