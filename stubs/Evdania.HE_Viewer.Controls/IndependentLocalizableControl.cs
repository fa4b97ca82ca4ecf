// Stands in for the maker's library Evdania.HE_Viewer.Controls (class IndependentLocalizableControl).
using System.Globalization;
using System.Windows.Forms;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>A control that keeps its own UI culture, whatever the host's culture is.</summary>
    public class IndependentLocalizableControl : UserControl
    {
        public CultureInfo UICulture { get; set; } = CultureInfo.CurrentUICulture;
    }
}
