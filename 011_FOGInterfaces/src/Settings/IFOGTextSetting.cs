namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Font, colour and rotation (in degrees) of drawn text.
    /// </summary>
    public interface IFOGTextSetting
    {
        IFOGFontSetting Font { get; }

        IFOGColorSetting Color { get; }

        IFOGFloatSetting RotateAngle { get; }
    }
}
