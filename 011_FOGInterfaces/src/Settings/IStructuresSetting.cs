namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// How the structures on the pipes of a profile are drawn.
    /// </summary>
    public interface IStructuresSetting
    {
        IChangableLinearElementSetting WeirSetting { get; }

        IChangableLinearElementSetting PumpSetting { get; }

        IChangableLinearElementSetting RegulationSetting { get; }
    }
}
