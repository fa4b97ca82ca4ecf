using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Project.Network;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Абстрактный класс команды - участника различных стратегий удаления выбранного участка сети.
    /// </summary>
    public abstract class BaseDeletionCommand : FogMxCommand, IFogElementApplicableToDeletionDecider
    {
        /// <summary>
        /// Created in OnCreated, so OnClicked and IsEnabled rely on the host calling OnCreated
        /// first.
        /// </summary>
        private FogNetworkEntitiesRemovingWorkflow m_workflow;
        
        /// <summary>
        /// Determines whether the specified element can delete element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>
        ///   <c>true</c> if this instance can delete element; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool CanDeleteElement(IFogElement element);

        /// <summary>
        /// Skips the demo mode check when the usage is prohibited in demo mode.
        /// </summary>
        /// <param name="demoMode">The demo mode.</param>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Deletion is allowed even where demo mode would forbid it; every other demo mode rule
            // is still checked by the base class.
            if (demoMode == DemoModeUsage.Forbidden)
                return;
            
            base.ValidateDemoMode(demoMode);
        }

        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                m_workflow.DeleteSelected();
            }
            catch (System.Exception exp)
            {
                Context.ShowUnknownErrorMessage(exp);
            }
        }

        /// <summary>
        /// Gets value which indicates if command is enabled.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled()) return false;
            
            // Enabled only when the workflow finds something in the selection that this command
            // may delete.
            return m_workflow.MakesSense();
        }

        /// <summary>
        /// Alters behaviour when program created this plugin.
        /// </summary>        
        protected override void OnCreated()
        {
            base.OnCreated();
            // The workflow asks this command, through CanDeleteElement, which elements are to be
            // removed.
            m_workflow = new FogNetworkEntitiesRemovingWorkflow() { Extension = Extension, Context = Context };
            m_workflow.ApplicableToDeletionDecider = this;
        }
    }
}
