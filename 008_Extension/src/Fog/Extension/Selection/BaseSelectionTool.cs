/*
 * Base map tool that selects features on the project's selectable layers and clears those
 * selections with Escape. The map framework calls OnStartSelect when a drag begins, then calls
 * OnStopSelect with the drawn geometry or OnBreakSelect if the drag is abandoned. Selecting and
 * clearing both walk SelectableLayerCases.SelectedList, look up each name in the project
 * structure, act on that element's feature layer, and redraw only the selection phase.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using Fog.Extension.Impl;
using FOG.Interfaces;

namespace Fog.Extension.Selection
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public abstract class BaseSelectionTool : FogMxTool
  {
    /// <summary>
    /// True from OnStartSelect until the drag stops or breaks, or the tool is clicked or
    /// deactivated; while true, Escape clears nothing.
    /// </summary>
    bool m_startSelect;

    /// <summary>
    /// A Forbidden demo mode returns here without reaching the base check, so the tool stays
    /// usable; any other mode goes through base validation.
    /// </summary>
    protected override void ValidateDemoMode(DemoModeUsage demoMode)
    {
      //для выбора объекта в демо режиме нет оснований запрещать выполнение команды
      if (demoMode == DemoModeUsage.Forbidden)
        return;

      base.ValidateDemoMode(demoMode);
    }

    public override void OnKeyDown(int keyCode, int shift)
    {
      // Any exception while clearing, or in the base handler, is swallowed, so a key press never
      // shows an error.
      try
      {
        // Only Escape pressed outside a drag, with a project open, clears selections; every key is
        // then passed on to the base handler.
        if (!m_startSelect && keyCode == (int)Keys.Escape && CurrentProject != null)
        {
          // With no modifier, only the listed selectable layers are cleared; with any modifier,
          // every valid map feature layer that has a selection is cleared, including layers
          // outside the project list.
          if (shift == 0)
          {
            if (CurrentProject.Structure.SelectableLayerCases != null && 
              CurrentProject.Structure.SelectableLayerCases.SelectedList != null)
            {
              //проход по всем выбранным объектам и вызов операции отмены выбора объекта
              foreach (string fcName in CurrentProject.Structure.SelectableLayerCases.SelectedList)
              {
                IFogElement fogElement = CurrentProject.Structure[fcName];
                if (fogElement != null)
                {
                  IFeatureLayer featureLayer = fogElement.ESRIFeatureLayer;

                  if (featureLayer != null)
                  {
                    Context.DefaultMapContext.ClearSelection(featureLayer);
                    Context.DefaultMapContext.Refresh(featureLayer, esriViewDrawPhase.esriViewGeoSelection);
                  }
                }
              }
            }
          }
          else
          {
            foreach (IFeatureLayer featureLayer in Context.DefaultMapContext.GetLayers(ArcMapLayerType.Feature)
              .OfType<IFeatureLayer>().
              Where(featureLayer => featureLayer.Valid && featureLayer.HasNotEmptySelection()))
            {
              Context.DefaultMapContext.ClearSelection(featureLayer);
              Context.DefaultMapContext.Refresh(featureLayer, esriViewDrawPhase.esriViewGeoSelection);
            }
          }
        }

        base.OnKeyDown(keyCode, shift);
      }
      catch (Exception)
      {
      }
    }

    protected override void OnClicked()
    {
      m_startSelect = false;
    }

    public override bool OnDeactivate()
    {
      m_startSelect = false;

      return base.OnDeactivate();
    }

    public override void OnStartSelect()
    {
      m_startSelect = true;
    }

    public override void OnBreakSelect()
    {
      m_startSelect = false;
    }

    public override void OnStopSelect(IGeometry selection)
    {
      try
      {
        m_startSelect = false;

        if (CurrentProject == null)
          return;

        if (CurrentProject.Structure.SelectableLayerCases == null)
          return;

        if (CurrentProject.Structure.SelectableLayerCases.SelectedList == null)
          return;

        // Shift held alone switches the environment's method to XOR; Shift together with Ctrl or
        // Alt does not match, so the environment's method is kept.
        esriSelectionResultEnum selectionOption = Context.MxApplication.SelectionEnvironment.CombinationMethod;

        if (Control.ModifierKeys == Keys.Shift)
          selectionOption = esriSelectionResultEnum.esriSelectionResultXOR;

        //в цикле: выбор элементов на соответствующем слое
        foreach (string fcName in CurrentProject.Structure.SelectableLayerCases.SelectedList)
        {
          IFogElement fogElement = CurrentProject.Structure[fcName];
          if (fogElement != null)
          {
            IFeatureLayer featureLayer = fogElement.ESRIFeatureLayer;

            if (featureLayer != null && featureLayer.Visible)
            {
              // Each layer gets its own copy because Project changes a geometry in place; a shared
              // geometry would carry one layer's projection into the next.
              IGeometry copySelection = selection.CreateCopy();

              copySelection.Calibrate(fogElement.ESRISpatialReference);
              copySelection.Project(fogElement.ESRISpatialReference);

              Context.DefaultMapContext.SelectFeatures(featureLayer, copySelection, selectionOption);
              Context.DefaultMapContext.Refresh(featureLayer, esriViewDrawPhase.esriViewGeoSelection);
            }
          }
        }
      }
      catch (Exception e)
      {
        Context.ShowUnknownErrorMessage(e);
      }
    }
  }
}
