// Stands in for the maker's library Evdania.Gui.Controls (class HelperClassGeneral), kept beside the pipe class that reads its defaults.
namespace Evdania.Gui.Controls
{
    /// <summary>Default values the dialogs and pipe calculations of the model share.</summary>
    public static class HelperClassGeneral
    {
        /// <summary>House connections per 100 m of pipe.</summary>
        public static int DefaultAnzahlHausAnschluesse { get; set; }

        /// <summary>Street inlets per 100 m of pipe.</summary>
        public static int DefaultAnzahlStrassenAnschluesse { get; set; }

        /// <summary>True only in the maker's internal builds; this build is none.</summary>
        public static bool HE7intern()
        {
            return false;
        }
    }
}
