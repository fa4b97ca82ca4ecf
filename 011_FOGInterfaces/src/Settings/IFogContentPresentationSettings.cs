namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// What a longitudinal profile shows of its data and how: pipes, manholes, crossing pipes,
    /// structures, ground level, outline and the curve legend.
    /// </summary>
    public interface IFogContentPresentationSettings
    {
        IChangableLinearElementSetting Pipe { get; }

        IManholeSetting Manhole { get; }

        ICrossingPipeSetting CrossingPipe { get; }

        IStructuresSetting Structures { get; }

        IGroundLevelSetting GroundLevel { get; }

        IGabariteSetting Gabarite { get; }

        ICurveLegendSetting CurveLegend { get; }
    }
}
