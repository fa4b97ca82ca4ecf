/*
 * Base class for catchment drawing tools, which adds polygon selection and automatic boundary
 * snapping. A click creates the selection tool. For known project types other than Hystem-Extran,
 * it also turns on boundary snapping for the feature classes of the selected runoff area group and
 * follows group selection changes. The snap agents it changed are kept in a dictionary, so
 * deactivation can undo exactly those changes. Subclasses report their enabled state through
 * LastEnabledState, and a change to false deactivates the tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using Fog.Extension.Impl;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    public abstract class CatchmentEditingInteractiveTool : FogMxTool
    {
        /// <summary>
        /// Maps each snap agent that this tool configured to true if the tool added the boundary
        /// hit type, or false if the agent already had it.
        /// </summary>
        private readonly Dictionary<IFeatureSnapAgent, bool> m_currentFeatureSnapAgentsDic = new Dictionary<IFeatureSnapAgent, bool>();
        private bool m_lastEnabledState;
        protected bool LastEnabledState
        {
            get { return m_lastEnabledState; }
            // Only a real change from enabled to disabled runs OnDeactivate; setting the same
            // value again does nothing.
            set
            {
                if(m_lastEnabledState != value)
                {
                    m_lastEnabledState = value;

                    if(!value) //if state changes to "disabled"
                        OnDeactivate();
                }
            }
        }
        protected bool IsAutoSnappingActive { get; private set; }
        private FogSnappingEnvironment m_snappingEnvironment;

        protected override void OnClicked()
        {
            InstantiateSelectionTool();
            // Auto snapping is off for unknown project types and for Hystem-Extran projects.
            IsAutoSnappingActive = (CurrentProjectType != ProjectTypes.Unknown) && !IsCurrentProjectHystemExtran;
            if(IsAutoSnappingActive)
            {
                m_snappingEnvironment = new FogSnappingEnvironment(Context);
                // Clears the agent records before subscribing, so they describe only this
                // activation.
                NullifyCurrentSnapAgents();
                CurrentProject.Structure.RunoffAreaTypes.SelectionChanged += CatchmentTypes_SelectionChanged;
                SetupFeatureSnapAgents();
            }
        }

        public override bool OnDeactivate()
        {
            // Cleanup runs only when the base class agrees to deactivate.
            bool result = base.OnDeactivate();

            if(result)
            {
                if(m_mapSelection != null)
                {
                    // Ends any selection in progress so no half-drawn polygon reaches OnStopSelect
                    // later.
                    m_mapSelection.BreakSelect();
                    m_mapSelection = null;
                }

                if(IsAutoSnappingActive)
                {
                    if(CurrentProject != null)
                    {
                        CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
                    }

                    if(m_snappingEnvironment != null)
                    {
                        //this has to be done for clearing up the environment
                        DeactivatePreviousSnapAgents();
                        m_snappingEnvironment.RefreshSnappingWindow();
                    }

                    NullifyCurrentSnapAgents();
                }

                // Reset even when snapping was never active, so the next click decides the mode
                // again.
                IsAutoSnappingActive = false;
            }

            return result;
        }

        /// <summary>
        /// Empty by design in the base; subclasses decide what a finished polygon does.
        /// </summary>
        public override void OnStopSelect(IGeometry selection)
        {
        }

        protected override void OnCurrentProjectChanged()
        {
            if(CurrentProject != null)
            {
                // Unsubscribes from the new project's event; the -= has no effect if no handler
                // from this tool is attached there.
                CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
            }
        }

        /// <summary>
        /// Virtual so a subclass can use another selection tool; the true argument is passed to the
        /// polygon selection constructor.
        /// </summary>
        protected virtual void InstantiateSelectionTool()
        {
            m_mapSelection = new FogMapSimpleSelectionByPolygon(Context.MxApplication, this, true);
        }

        private void NullifyCurrentSnapAgents()
        {
            m_currentFeatureSnapAgentsDic.Clear();
        }

        private void SetupFeatureSnapAgents()
        {
            // Restores the agents changed for the previous group before handling the newly
            // selected group.
            DeactivatePreviousSnapAgents();

            IEnumerable<IFogRunoffSourceAreaType> groupItems = CurrentProject.Structure.RunoffAreaTypes.SelectedGroupContent;

            // Keeps only agents whose feature class belongs to an area type in the selected group.
            IEnumerable<IFeatureSnapAgent> newSnapAgents = m_snappingEnvironment.GetAllSnappingAgents().Where(
                snapAgent => groupItems.Any(
                    areaType =>
                    areaType.Element.ESRIFeatureClass == snapAgent.FeatureClass));
            foreach(IFeatureSnapAgent snapAgent in newSnapAgents)
            {
                bool wasSnapPart = false;

                // For example, an agent with only vertex hits gets the boundary flag added and is
                // recorded true; an agent that already had boundary is recorded false and is left
                // unchanged later.
                if((snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary) == 0)
                {
                    snapAgent.HitType |= esriGeometryHitPartType.esriGeometryPartBoundary;
                    wasSnapPart = true;
                }

                m_currentFeatureSnapAgentsDic[snapAgent] = wasSnapPart;
            }

            m_snappingEnvironment.RefreshSnappingWindow();
        }

        private void DeactivatePreviousSnapAgents()
        {
            // Runs only if the tool actually added a flag somewhere; otherwise the records are not
            // cleared here.
            if(m_currentFeatureSnapAgentsDic.ContainsValue(true))
            {
                IEnumerable<IFeatureSnapAgent> agents = m_snappingEnvironment.GetAllSnappingAgents();
                foreach(IFeatureSnapAgent snapAgent in agents)
                {
                    bool wasSnapPart;
                    if(m_currentFeatureSnapAgentsDic.TryGetValue(snapAgent, out wasSnapPart))
                    {
                        // Removes the flag only where this tool added it and it is still set, so
                        // subtracting cannot touch another bit.
                        if(wasSnapPart && (snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary) > 0)
                        {
                            snapAgent.HitType -= (int)esriGeometryHitPartType.esriGeometryPartBoundary;
                        }
                    }
                }

                NullifyCurrentSnapAgents();
            }
        }

        private void CatchmentTypes_SelectionChanged(object sender, EventArgs e)
        {
            SetupFeatureSnapAgents();
        }
    }
}
