namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The curves listed in the curve legend of a profile.
    /// </summary>
    public interface ICurveLegendSetting
    {
        ICurveSetSetting CurveSet { get; }
    }
}
