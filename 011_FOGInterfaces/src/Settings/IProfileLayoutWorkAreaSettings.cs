namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// How a profile placed on the page layout takes its data, extent and scale.
    /// </summary>
    public interface IProfileLayoutWorkAreaSettings
    {
        IFOGBoolSetting UseMapProfileData { get; set; }

        IFOGBoolSetting UseMapProfileExtent { get; set; }

        IFOGBoolSetting UseXAxisScaleToLayout { get; set; }

        IFOGIntSetting XAxisScaleToLayout { get; set; }
    }
}
