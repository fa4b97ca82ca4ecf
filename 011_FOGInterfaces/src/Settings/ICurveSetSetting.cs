namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The curves of the profile for the current engine.
    /// </summary>
    public interface ICurveSetSetting
    {
        bool IsExistCurve(string setItem);

        IFOGCurveInfoSetting GetCurve(string setItem);
    }
}
