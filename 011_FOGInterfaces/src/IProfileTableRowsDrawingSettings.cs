using FOG.Interfaces.Settings;
using System.Globalization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Settings for drawing table rows: representation mode, cell and cell content settings,
    /// conversion culture, maximum text length, float precision and content text settings. It also
    /// reports whether a cell can be shown. IRowParser.Initialize takes these settings.
    /// </summary>
    public interface IProfileTableRowsDrawingSettings
    {
        RowDataRepresentationMode DataRepresentation { get; set; }
        bool CanShowCell { get; }
        IFOGCellInfoSetting CellContentSetting { get; set; }
        IFOGCellSetting CellSetting { get; set; }

        CultureInfo ConversionCulture { get; }
        int MaxCellTextLength { get; }
        int PrecisionForFloat { get; }
        IFOGTextSetting TextSettingsForContent { get; }

    }
}
