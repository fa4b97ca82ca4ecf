namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The ground level of a profile: drawn or not, as a line, a fill or a gradient fill.
    /// </summary>
    public interface IGroundLevelSetting
    {
        IFOGBoolSetting IsDraw { get; }

        IFOGGroundLevelTypeSetting Type { get; }

        IFOGLineSetting Line { get; }

        IFOGAreaSetting Area { get; }

        IFOGGradientAreaSetting GradientArea { get; }
    }
}
