/*
 * A help-linked application dialog for the import wizard that keeps the project it imports into
 * and an application context built from that project.
 */
using System.Collections.Generic;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.DataTransfer.Workspaces;

namespace FOG.Project.DataTransfer
{
    public class ImportWizardDialog : StandardApplicationDialog
    {
        protected FOG.Interfaces.IFogProject m_project;
        protected ApplicationContext m_appContext;
        
        /// <summary>
        /// Chains to the parameterless constructor first, so the help code is set before the
        /// project fields. The project must be non-null, because its structure's application is
        /// read at once.
        /// </summary>
        public ImportWizardDialog(FOG.Interfaces.IFogProject project, IEnumerable<string> structureNames, IEnumerable<string> siteNames):this()
        {
            m_project = project;
            m_appContext = new ApplicationContext(m_project.Structure.Application);
        }

        public ImportWizardDialog()
        {
            DialogHelpCode = FogHelpCodes.ImportWizard;
        }
    }
}
