/*
 * An open channel cross section with left and right bank values, a roughness type flag, left,
 * right and channel roughness values in both a plain and a display form, and a width.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7OpenChannel : IHe7CrossSection
  {
    double? LeftBank { get; set; }

    double? RightBank { get; set; }

    bool? RoughnessType { get; set; }

    double? NLeftDisplay { get; set; }

    double? NRightDisplay { get; set; }

    double? NChannelDisplay { get; set; }

    double? NLeft { get; set; }

    double? NRight { get; set; }

    double? NChannel { get; set; }

// ReSharper disable InconsistentNaming
    double? Width { get; set; }

// ReSharper restore InconsistentNaming
  }
}
