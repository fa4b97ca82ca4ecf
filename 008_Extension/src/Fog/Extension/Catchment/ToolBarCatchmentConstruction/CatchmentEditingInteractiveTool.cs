/*
 * Base class for the catchment drawing tools. Clicking starts a polygon selection, which
 * subclasses can replace through InstantiateSelectionTool. For known project types other than
 * HystemExtran, clicking also turns on boundary snapping for the feature classes of the selected
 * runoff area group. The dictionary remembers which snap agents had the boundary flag added by
 * this class, so only those flags are removed again. Snapping is rebuilt whenever the runoff area
 * type selection changes, and it is undone on deactivation.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Impl;
using FOG.Interfaces;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
  public abstract class CatchmentEditingInteractiveTool : FogMxTool
  {
    /// <summary>
    /// The value is true when this class added the boundary hit type to the agent, and false when
    /// the agent already had it and must be left unchanged.
    /// </summary>
    private readonly Dictionary<IFeatureSnapAgent, bool> m_currentFeatureSnapAgentsDic =
      new Dictionary<IFeatureSnapAgent, bool>();

    private FogSnappingEnvironment m_snappingEnvironment;

    private bool m_lastEnabledState;

    protected bool LastEnabledState
    {
      get { return m_lastEnabledState; }
      set
      {
        // Only a change to false calls OnDeactivate, so subclasses can set this on every IsEnabled
        // call without repeated deactivation.
        if (m_lastEnabledState != value)
        {
          m_lastEnabledState = value;
          if (!value)
            OnDeactivate();
        }
      }
    }

    protected bool IsAutoSnappingActive { get; private set; }

    protected override void OnClicked()
    {
      InstantiateSelectionTool();
      // Auto snapping is skipped for unknown project types and for HystemExtran projects.
      IsAutoSnappingActive = (CurrentProjectType != ProjectTypes.Unknown) && !IsCurrentProjectHystemExtran;


      if (IsAutoSnappingActive)
      {
        m_snappingEnvironment = new FogSnappingEnvironment(Context);
        NullifyCurrentSnapAgents();

        // The handler keeps the snap agents in step with the runoff area group that the user
        // selects.
        CurrentProject.Structure.RunoffAreaTypes.SelectionChanged += CatchmentTypes_SelectionChanged;
        SetupFeatureSnapAgents();
      }
    }

    public override bool OnDeactivate()
    {
      var result = base.OnDeactivate();
      // Cleanup runs only when the base class agrees to deactivate.
      if (result)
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
            CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
          }

          if (m_snappingEnvironment != null)
          {
            DeactivatePreviousSnapAgents();
            m_snappingEnvironment.RefreshSnappingWindow();
          }

          NullifyCurrentSnapAgents();
        }
        IsAutoSnappingActive = false;
      }

      return result;
    }

    public override void OnStopSelect(IGeometry selection)
    {
    }

    protected override void OnCurrentProjectChanged()
    {
      if (CurrentProject != null)
      {
        // Removes the selection-changed handler from the project that is current when this runs.
        CurrentProject.Structure.RunoffAreaTypes.SelectionChanged -= CatchmentTypes_SelectionChanged;
      }
    }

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
      // Flags added for the previously selected group are removed first, so agents of a group that
      // is no longer selected lose boundary snapping.
      DeactivatePreviousSnapAgents();

      var groupItems = CurrentProject.Structure.RunoffAreaTypes.SelectedGroupContent;
      foreach (var snapAgent in m_snappingEnvironment.GetAllSnappingAgents()
        .Where(
          snapAgent =>
            groupItems.Any(areaType => areaType.Element.ESRIFeatureClass == snapAgent.FeatureClass)))
      {
        var initialValue = false;
        // For example, an agent with only vertex hits gets the boundary bit added and is recorded
        // as true; an agent that already had boundary hits is recorded as false.
        if ((snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary) == 0)
        {
          snapAgent.HitType |= esriGeometryHitPartType.esriGeometryPartBoundary;
          initialValue = true;
        }

        m_currentFeatureSnapAgentsDic[snapAgent] = initialValue;
      }

      m_snappingEnvironment.RefreshSnappingWindow();
    }

    private void DeactivatePreviousSnapAgents()
    {
      // If this class added no flag, the dictionary is left untouched.
      if (m_currentFeatureSnapAgentsDic.ContainsValue(true))
      {
        foreach (var snapAgent in m_snappingEnvironment.GetAllSnappingAgents())
        {
          bool isInCurrentDict;

          if (m_currentFeatureSnapAgentsDic.TryGetValue(snapAgent, out isInCurrentDict) && isInCurrentDict &&
              (snapAgent.HitType & esriGeometryHitPartType.esriGeometryPartBoundary) > 0)
          {
            // The bit was just checked to be set, so subtracting it clears exactly that bit.
            snapAgent.HitType -= esriGeometryHitPartType.esriGeometryPartBoundary;
          }
        }
        
        NullifyCurrentSnapAgents();
      }
    }

    private void CatchmentTypes_SelectionChanged(object sender, System.EventArgs e)
    {
      SetupFeatureSnapAgents();
    }
  }
}
