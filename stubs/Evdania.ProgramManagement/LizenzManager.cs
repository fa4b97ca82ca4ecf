// Stands in for the maker's library Evdania.ProgramManagement (class LizenzManager, enum EvdaniaProgram).
namespace Evdania.ProgramManagement
{
    /// <summary>The maker's programs that share the viewer.</summary>
    public enum EvdaniaProgram
    {
        HystemExtran = 0,
        Viewer = 1,
        InfoCapture = 2
    }

    /// <summary>
    /// Licence state of the running program. The stand-in holds no licence: the viewer runs in its
    /// free, restricted form, whatever is set.
    /// </summary>
    public class LizenzManager
    {
        private static readonly LizenzManager _instance = new LizenzManager();

        private LizenzManager()
        {
        }

        public static LizenzManager Instance
        {
            get { return _instance; }
        }

        /// <summary>The program the viewer runs in.</summary>
        public static EvdaniaProgram ITWHPROGRAMM { get; set; } = EvdaniaProgram.HystemExtran;

        /// <summary>True while no viewer licence is found, which here is always.</summary>
        public bool IsViewerFree
        {
            get { return true; }
        }
    }
}
