namespace FOG.Interfaces
{
    /// <summary>
    /// The longitudinal profile window as commands outside it use it: each RunCommand changes the
    /// levels or statuses of the manholes and pipes shown in the profile and returns the result.
    /// </summary>
    public interface ILongitudalProfileDialog
    {
        FogChartToolCode Mode { set; }

        IFogProject CurrentProject { get; set; }

        bool IsNotProjectSpecified { get; }

        ICommandResult RunCommandTopManholeToGroundLevel();

        /// <summary>
        /// height is the offset added to the ground level.
        /// </summary>
        ICommandResult RunCommandBottomManholeToGroundLevel(double height);

        ICommandResult RunCommandHightManholeByBottom(double height);

        ICommandResult RunCommandHightManholeByTop(double height);

        ICommandResult RunCommandBottomManholeToPipes();

        ICommandResult RunCommandPipesToBottomManhole();

        ICommandResult RunCommandInterpolateTopManhole();

        ICommandResult RunCommandInterpolateBottomManhole();

        ICommandResult RunCommandInterpolateTopPipe();

        ICommandResult RunCommandInterpolateBottomPipe();

        /// <summary>
        /// Manholes with the first status get the second one.
        /// </summary>
        ICommandResult RunCommandChangeManholeStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus);

        ICommandResult RunCommandChangePipesStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus);
    }
}
