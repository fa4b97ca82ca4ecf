using System.Windows.Forms;
using System.Drawing;

namespace FOG.Project.HystemExtran7.Settings.Labelling
{
  /// <summary>
  /// interface to control generic settings for labelling
  /// sewer systems (Hystem-Extran CT)
  /// </summary>
  public interface ISurfaceSewerSystemLabelingFormat : 
    ISewerSystemLabelingFormat, IBackgroundLabelingFormat
  {
    /// <summary>
    /// Used together with StormColor to tell combined and storm systems apart in labels.
    /// </summary>
    Color CombinedColor { get; set; }
    Color StormColor { get; set; }
  }
}
