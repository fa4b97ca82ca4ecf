/*
 * Base for proxies that switch the map's current tool to a selection tool and back. Context must
 * be set first: setting it records the tool current at that moment. DeactivateTool and
 * DeactivateSelectionToolIfCurrent later restore that recorded tool. Subclasses supply the tool
 * GUID and wire the receiver into the found command. ActivateSelectionTool makes the command
 * current only when that wiring succeeds. The application object and the GUID are created on first
 * use and cached.
 */
namespace FOG.Project.GUI.EsriStrategies
{
    using System;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.SystemUI;
    using global::Fog.Application;
    using global::FOG.Common;
    using global::FOG.Interfaces;

    public abstract class MapSelectionToolProxy
    {
        private ApplicationContext m_context;
        private ICommandItem m_previousTool;
        private IFogApplication m_fogApplication;
        private string m_selectionToolGuid;

        public ApplicationContext Context
        {
            get
            {
                return m_context;
            }

            set
            {
                m_context = value;
                // The previous tool is captured when Context is assigned, not when a tool is
                // activated; a null context throws here.
                m_previousTool = value.CurrentTool;
            }
        }

        protected IFogApplication FogApplication
        {
            get
            {
                if (m_fogApplication == null)
                {
                    // Created once per proxy on first access and reused afterwards.
                    m_fogApplication = new FogApplicationFactory().CreateApplication();
                }

                return m_fogApplication;
            }
        }

        private string SelectionToolGuid
        {
            get
            {
                if (m_selectionToolGuid == null)
                {
                    // GetSelectionToolGuid runs only once unless it returns null.
                    m_selectionToolGuid = GetSelectionToolGuid();
                }

                return m_selectionToolGuid; 
            }
        }

        protected abstract string GetSelectionToolGuid();

        protected abstract bool InitializeSelectionTool(IFogMapSelectionToolReceiver receiver, string[] keyComponents, ICommandItem commandItem);

        public void ActivateSelectionTool(IFogMapSelectionToolReceiver receiver, params string[] keyComponents)
        {
            // At least one key component is required; they are joined into the tool's dotted key.
            if (keyComponents == null || keyComponents.Length == 0)
            {
                throw new ArgumentOutOfRangeException("keyComponents");
            }

            // Context must already be set, or this throws.
            ICommandItem commandItem = Context.GetCommandItem(SelectionToolGuid);

            if (!InitializeSelectionTool(receiver, keyComponents, commandItem))
            {
                return;
            }

            Context.CurrentTool = commandItem;
        }

        public void ForceDeactivateCurrentTool()
        {
            // The current command is asked to deactivate; if it refuses by returning false, it
            // stays current.
            if (Context.CurrentTool != null
                && ((ITool)Context.CurrentTool.Command).Deactivate())
            {
                Context.CurrentTool = null;
            }

            // Reached with a tool still current only after a refusal; with no current tool the
            // method returns quietly.
            if (Context.CurrentTool != null)
            {
                throw new CurrentToolCantBeDisabledException();
            }
        }

        public void DeactivateTool()
        {
            // Restores the tool recorded when Context was set, whatever tool is current now.
            Context.CurrentTool = m_previousTool;
        }

        public void DeactivateSelectionToolIfCurrent()
        {
            if (Context.CurrentTool == null)
            {
                return;
            }

            // The COM class type for the GUID decides whether the current command is the selection
            // tool. A current item with no command is also replaced.
            Type selectionToolType = Type.GetTypeFromCLSID(new Guid(SelectionToolGuid));
            if (Context.CurrentTool.Command == null
                || selectionToolType.IsInstanceOfType(Context.CurrentTool.Command))
            {
                Context.CurrentTool = m_previousTool;
            }
        }
    }

    /// <summary>
    /// Carries a selected geometry together with the key components it belongs to.
    /// </summary>
    public class SelectedEventArgs : EventArgs
    {
        public ESRI.ArcGIS.Geometry.IGeometry Selection { get; set; }

        public string[] Keys { get; set; }
    }
}
