namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// All settings of the work area of a longitudinal profile: its parts and how it zooms.
    /// </summary>
    public interface IProfileWorkAreaSetting : ISettingContainer
    {
        IFOGAreaSetting Area { get; set; }

        IAxisAreaSetting AxisX { get; set; }

        IAxisAreaSetting AxisY { get; set; }

        IBackgroundAreaSetting BackgroundArea { get; set; }

        IProfileDrawAreaSetting DrawArea { get; set; }

        IProfileLegendAreaSetting LegendArea { get; set; }

        IProfileCurveLegendAreaSetting CurveLegendArea { get; set; }

        ITableAreaSetting TableArea { get; set; }

        IFogContentPresentationSettings ContentPresentationSettings { get; set; }

        IFOGBoolSetting IsZoomFullExtentByX { get; set; }

        IFOGBoolSetting IsZoomFullExtentByY { get; set; }

        IFOGBoolSetting IsZoomNoValueInFullExtent { get; set; }

        IFOGBoolSetting IsZoomOverHeightFactor { get; set; }

        IFOGIntSetting ValueZoomOverHeightFactor { get; set; }

        IFOGBoolSetting IsManualExtentSetting { get; set; }

        IFOGFloatSetting ManualExtentMaxX { get; set; }

        IFOGFloatSetting ManualExtentMaxY { get; set; }

        IFOGFloatSetting ManualExtentMinX { get; set; }

        IFOGFloatSetting ManualExtentMinY { get; set; }
    }
}
