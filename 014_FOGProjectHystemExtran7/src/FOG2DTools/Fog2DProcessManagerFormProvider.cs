using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.FOG2DTools.ProcessManagement;


namespace FOG.Project.HystemExtran7.FOG2DTools
{
    /// <summary>
    /// Singleton service that ensures that there is only one instance of the "Process Manager Form" that can be run at anytime.
    /// The "Process Manager Form" organizes and triggers 2D simulations and subsequent processes.
    /// </summary>
    public class Fog2DProcessManagerFormProvider
    {
        /// <summary>
        /// Gets the single instance of the ProcessManagerProvider.
        /// </summary>
        public static Fog2DProcessManagerFormProvider Instance { get; } = new Fog2DProcessManagerFormProvider();

        private ProcessManagerForm m_processManagerForm;

        private Fog2DProcessManagerFormProvider() { }

        /// <summary>
        /// Initializes the service instance. 
        /// </summary>
        /// <param name="structure"> The today structure.</param>
        public void Init(IFogStructure structure)
        {
            // The form is created only once; later calls reuse it and just replace its Structure.
            if (m_processManagerForm == null) m_processManagerForm = new ProcessManagerForm();
            // Structure is reassigned on every Init, so the latest caller's structure wins.
            m_processManagerForm.Structure = structure;
        }

        /// <summary>
        /// Gets the <see cref="ProcessManagerForm"/>.
        /// </summary>
        public ProcessManagerForm ProcessManagerWindow
        {
            // Null until Init has been called at least once.
            get { return m_processManagerForm; }
        }

    }
}
