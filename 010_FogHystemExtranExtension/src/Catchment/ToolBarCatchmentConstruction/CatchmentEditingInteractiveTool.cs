/*
 * Base class for interactive catchment-editing tools, plus thin COM subclasses that only set their
 * command names. A click creates a polygon selection and, for projects of a known type that are
 * not HystemExtran, starts auto-snapping. Auto-snapping turns on boundary snapping for snap agents
 * whose feature class belongs to the selected runoff area type group. It records which agents it
 * switched on, so deactivation turns off only those and leaves the user's own settings alone. The
 * group's SelectionChanged event rebuilds the agent set; deactivation and project changes
 * unsubscribe from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Catchment.ToolBarCatchmentConstruction;
using Fog.Extension.Impl;
using FOG.Interfaces;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction
{
    public abstract class CatchmentEditingInteractiveTool : FogMxTool
    {
        private FogSnappingEnvironment m_snappingEnvironment;
        private bool m_lastEnabledState;
        /// <summary>
        /// Maps each snap agent chosen for the current group to whether this tool added the
        /// boundary hit type to it. True means the tool must remove that flag again; false means
        /// the agent already had it.
        /// </summary>
        private readonly Dictionary<IFeatureSnapAgent, bool> m_currentFeatureSnapAgentsDic
            = new Dictionary<IFeatureSnapAgent, bool>();

        protected bool LastEnabledState
        {
            get { return m_lastEnabledState; }
            // Only a real change has an effect: switching from true to false calls OnDeactivate
            // once, and setting the same value again does nothing.
            set
            {
                if (m_lastEnabledState != value)
                {
                    m_lastEnabledState = value;
                    // Disabled
                    if (!value) OnDeactivate();
                }
            }
        }

        /// <summary>
        /// True only between a click on a non-HystemExtran project of known type and the next
        /// successful deactivation.
        /// </summary>
        protected bool IsAutoSnappingActive
        {
            get;
            private set;
        }
        
        protected override void OnClicked()
        {
            InstantiateSelectionTool();

            // Setup auto-snapping
            IsAutoSnappingActive = CurrentProjectType != ProjectTypes.Unknown &&
                !IsCurrentProjectHystemExtran;
            if (IsAutoSnappingActive)
            {
                m_snappingEnvironment = new FogSnappingEnvironment(Context);
                // Clears the record before the first setup, so this click does not revert agents
                // left from an earlier activation.
                NullifyCurrentSnapAgents();
                // Subscribes before the first setup, so later changes to the selected group
                // rebuild the snapping agents.
                CurrentProject.Structure.RunoffAreaTypes.SelectionChanged += CatchmentTypes_SelectionChanged;
                SetupFeatureSnapAgents();
            }
        }

        public override bool OnDeactivate()
        {
            bool ret = base.OnDeactivate();
            // Cleanup runs only when the base class agrees to deactivate; if it refuses, the
            // selection and snapping stay in place.
            if (ret)
            {
                if (m_mapSelection != null)
                {
                    m_mapSelection.BreakSelect();
                    m_mapSelection = null;
                }

                if (IsAutoSnappingActive)
                {
                    if (CurrentProject != null)
                    {
                        // Guarded by CurrentProject because the project may already be gone;
                        // unsubscribing stops group changes from re-enabling snapping after
                        // deactivation.
                        CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
                    }

                    if (m_snappingEnvironment != null)
                    {
                        // Reverts the boundary flags before refreshing the snapping window, so the
                        // window shows the restored settings.
                        DeactivatePreviousSnapAgents();
                        m_snappingEnvironment.RefreshSnappingWindow();
                    }

                    NullifyCurrentSnapAgents();
                }
                // Reset even when auto-snapping was never active, so the next click decides
                // afresh.
                IsAutoSnappingActive = false;
            }
            return ret;
        }

        /// <summary>
        /// Finished selections are ignored at this level unless a derived class overrides this
        /// method.
        /// </summary>
        public override void OnStopSelect(IGeometry selection)
        {
        }

        protected override void OnCurrentProjectChanged()
        {
            // Detaches from the current project's event source when the project changes; the snap
            // agent record is left as is.
            if (CurrentProject != null)
                CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
        }

        protected virtual void InstantiateSelectionTool()
        {
            // Virtual so derived tools can use a different selection object; OnDeactivate only
            // relies on BreakSelect being available.
            m_mapSelection = new FogMapSimpleSelectionByPolygon(
                Context.MxApplication, this, true);
        }

        private void NullifyCurrentSnapAgents()
        {
            m_currentFeatureSnapAgentsDic.Clear();
        }

        private void SetupFeatureSnapAgents()
        {
            // Reverts the previous group's agents first, so switching groups does not leave
            // boundary snapping on for classes outside the new group.
            DeactivatePreviousSnapAgents();

            // Set up a new auto-snap solution
            IEnumerable<IFogRunoffSourceAreaType> groupItems =
                CurrentProject.Structure.RunoffAreaTypes.SelectedGroupContent;
            // Keeps an agent only if its feature class equals the ESRI feature class of some area
            // type in the selected group. An empty group selects no agents.
            var currentSnappingAgents =
                from snapAgent in m_snappingEnvironment.GetAllSnappingAgents()
                where groupItems.Any(
                    areaType => areaType.Element.ESRIFeatureClass == snapAgent.FeatureClass)
                select snapAgent;

            foreach (IFeatureSnapAgent snapAgent in currentSnappingAgents)
            {
                bool vertexNotActivatedYet = false;
                // Snapping works only when the agent has boundary snapping type set ON
                if ((snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary)
                    == 0)
                {
                    // Example: an agent with only vertex hits gets the boundary bit ORed in and is
                    // recorded true. An agent that already had boundary hits is left unchanged and
                    // recorded false.
                    snapAgent.HitType |= esriGeometryHitPartType.esriGeometryPartBoundary;
                    vertexNotActivatedYet = true;
                }

                // The indexer overwrites an agent's earlier entry instead of throwing on a
                // duplicate key.
                m_currentFeatureSnapAgentsDic[snapAgent] = vertexNotActivatedYet;
            }

            m_snappingEnvironment.RefreshSnappingWindow();
        }

        private void DeactivatePreviousSnapAgents()
        {
            // Does nothing unless at least one recorded agent was switched on by this tool; in
            // that case the record is not cleared here either.
            if (m_currentFeatureSnapAgentsDic.ContainsValue(true))
            {
                // Deactivate old snap agents activated by this command
                IEnumerable<IFeatureSnapAgent> previousSnappingAgents =
                    m_snappingEnvironment.GetAllSnappingAgents();
                foreach (IFeatureSnapAgent snapAgent in previousSnappingAgents)
                {
                    bool turnOffAgent;
                    if (m_currentFeatureSnapAgentsDic.TryGetValue(snapAgent, out turnOffAgent) &&
                        turnOffAgent)
                    {
                        // Clears only the boundary bit with AND NOT, so the agent's other hit
                        // types, such as vertex, keep their values.
                        if ((snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary) > 0)
                        {
                            snapAgent.HitType &= ~esriGeometryHitPartType.esriGeometryPartBoundary;
                        }
                    }
                }

                // Emptied after reverting, so a second call cannot turn off flags the user has
                // since enabled.
                NullifyCurrentSnapAgents();
            }
        }

        private void CatchmentTypes_SelectionChanged(object sender, EventArgs e)
        {
            SetupFeatureSnapAgents();
        }
    }

    #region CreateCatchmentTool

    [ComVisible(true)]
    [Guid("0a531bc2-5e14-4f27-a08c-1a2368f01b44")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.CreateCatchmentTool")]
    public sealed class CreateCatchmentTool : Fog.Extension.Catchment.ToolBarCatchmentConstruction.CreateCatchmentTool
    {
        /// <summary>
        /// Like the other subclasses below, this only gives the shared tool a COM identity and
        /// command name for this extension.
        /// </summary>
        public CreateCatchmentTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_CreateCatchmentTool";
        }
    }

    #endregion CreateCatchmentTool

    #region CreateDisjointCatchmentTool

    [ComVisible(true)]
    [Guid("0a120229-25c3-4531-99a6-14bede266f33")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.CreateDisjointCatchmentTool")]
    public sealed class CreateDisjointCatchmentTool : Fog.Extension.Catchment.ToolBarCatchmentConstruction.CreateDisjointCatchmentTool
    {
        public CreateDisjointCatchmentTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_CreateDisjointCatchmentTool";
        }
    }

    #endregion CreateDisjointCatchmentTool

    #region CutAreaOutFromCatchmentTool

    [ComVisible(true)]
    [Guid("1dba4fe8-af21-487c-9b53-484d3c05d6fa")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.CutAreaOutFromCatchmentTool")]
    public sealed class CutAreaOutFromCatchmentTool : Fog.Extension.Catchment.ToolBarCatchmentConstruction.CutAreaOutFromCatchmentTool
    {
        public CutAreaOutFromCatchmentTool()
        {
            CommandName =
                "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_CutAreaOutFromCatchmentTool";
        }
    }

    #endregion CutAreaOutFromCatchmentTool

    #region JoinSelectedCatchmentsCommand

    [ComVisible(true)]
    [Guid("4cd41988-e85a-47c1-96c2-89208a3fa13f")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.JoinSelectedCatchmentsCommand")]
    public sealed class JoinSelectedCatchmentsCommand : Fog.Extension.Catchment.ToolBarCatchmentConstruction.JoinSelectedCatchmentsCommand
    {
        public JoinSelectedCatchmentsCommand()
        {
            CommandName =
                "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_JoinSelectedCatchmentsCommand";
        }
    }

    #endregion JoinSelectedCatchmentsCommand

    #region SplitPolygonTool

    [ComVisible(true)]
    [Guid("eb3158ec-f450-4389-a36e-443194f7de37")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.SplitCatchmentsByPolygonTool")]
    public sealed class SplitCatchmentsByPolygonTool : Fog.Extension.Catchment.ToolBarCatchmentConstruction.SplitCatchmentsByPolygonTool
    {
        public SplitCatchmentsByPolygonTool()
        {
            CommandName =
                "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_SplitCatchmentsByPolygonTool";
        }
    }

    #endregion SplitPolygonTool

    #region SplitPolylineTool

    [ComVisible(true)]
    [Guid("c0b84238-b5cd-421c-9dde-c29cde879444")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.SplitCatchmentsByPolylineTool")]
    public sealed class SplitCatchmentsByPolylineTool : Fog.Extension.Catchment.ToolBarCatchmentConstruction.SplitCatchmentsByPolylineTool
    {
        public SplitCatchmentsByPolylineTool()
        {
            CommandName =
                "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_SplitCatchmentsByPolylineTool";
        }
    }

    #endregion SplitPolylineTool

    #region DeleteSelectedCatchmentsCommand

    [ComVisible(true)]
    [Guid("132c5952-d8ac-4a3f-b8ed-ce0aa801694d")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction.DeleteSelectedCatchmentsCommand")]
    public sealed class DeleteSelectedCatchmentsCommand
        : Fog.Extension.Catchment.ToolBarCatchmentConstruction.DeleteSelectedCatchmentsCommand
    {
        public DeleteSelectedCatchmentsCommand()
        {
            CommandName =
                "Fog_HystemExtran_Extension_Catchment_ToolBarCatchmentConstruction_DeleteSelectedCatchmentsCommand";
        }
    }

    #endregion DeleteSelectedCatchmentsCommand
}
