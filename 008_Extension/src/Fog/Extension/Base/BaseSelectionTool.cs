/*
 * Abstract base for map selection tools that applies a finished selection shape to each selectable
 * feature layer named in the current project's selectable-layer list, and clears selections when
 * Escape is pressed. OnStartSelect raises m_startSelect, and OnClicked, OnBreakSelect,
 * OnStopSelect and OnDeactivate lower it again, so OnKeyDown skips its Escape handling while a
 * drag selection is under way. OnStopSelect gives each target layer its own copy of the shape,
 * calibrated and projected into that layer's spatial reference. The selection is combined using
 * the application's configured combination method, or XOR when Shift alone is held.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    public abstract class BaseSelectionTool : FogMxTool
    {
        private bool m_startSelect;// возникает при событиии начала выделения и сразу сбрасывается при клике для исключения попадания обрабатываемых инструментом выделений(Select tool) в ответное выделение

        public BaseSelectionTool()
        {
        }

        /// <summary>
        /// A Forbidden demo mode returns without calling the base validation, while every other
        /// mode goes through the base check.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden)
                return;
            base.ValidateDemoMode(demoMode);
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            try
            {
                // While a selection gesture is in progress, Escape clears nothing, but the key
                // still reaches the base handler below.
                if (!m_startSelect)
                {
                    // esc
                    if (keyCode == (int)Keys.Escape && CurrentProject != null)
                    {
                        // Plain Escape clears only the layers of the project's selected layer
                        // cases. Escape with any modifier (shift not zero) instead clears every
                        // valid feature layer in the map that has something selected.
                        if (shift == 0)
                        {
                            if (CurrentProject.Structure.SelectableLayerCases != null && CurrentProject.Structure.SelectableLayerCases.SelectedList != null)
                            {
                                var list = CurrentProject.Structure.SelectableLayerCases.SelectedList;
                                foreach (string s in list)
                                {
                                    // Names in SelectedList that do not resolve to an element, and
                                    // elements without a feature layer, are skipped.
                                    var element = CurrentProject.Structure[s];
                                    if (element != null)
                                    {
                                        var element_layer = element.ESRIFeatureLayer;
                                        if (element_layer != null)
                                        {
                                            Context.DefaultMapContext.ClearSelection(element_layer);
                                            // Only the geo-selection draw phase is refreshed, so
                                            // the highlights are redrawn without redrawing the
                                            // layer's features.
                                            Context.DefaultMapContext.Refresh(element_layer, esriViewDrawPhase.esriViewGeoSelection);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Filtering on Valid and on a non-empty selection keeps layers that
                            // have nothing selected from being cleared and refreshed.
                            var featureLayers = Context.DefaultMapContext.GetLayers(ArcMapLayerType.FEATURE_LAYER_TYPE).OfType<IFeatureLayer>().Where(
                                delegate(IFeatureLayer featureLayer) 
                                {
                                    return featureLayer.Valid && CartoUtils.HasNotEmptySelection(featureLayer);
                                }
                                );
                            foreach (var item in featureLayers)
                            {
                                Context.DefaultMapContext.ClearSelection(item);
                                Context.DefaultMapContext.Refresh(item, esriViewDrawPhase.esriViewGeoSelection);
                            }
                        }
                    }
                }
                // The base handler runs on every key, after any clearing has been done.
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

        /// <summary>
        /// Set only here. Every way a selection gesture can end, and tool deactivation, resets it.
        /// </summary>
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
                if (CurrentProject == null || CurrentProject.Structure.SelectableLayerCases == null)
                    return;
                if (CurrentProject.Structure.SelectableLayerCases.SelectedList == null)
                    return;
                // The comparison is an exact match, so only Shift on its own switches to XOR,
                // which toggles features in and out of the existing selection. Shift combined with
                // Ctrl keeps the configured method.
                esriSelectionResultEnum selectionMethod = Context.MxApplication.SelectionEnvironment.CombinationMethod;
                if (Control.ModifierKeys == Keys.Shift)
                    selectionMethod = esriSelectionResultEnum.esriSelectionResultXOR;

                MapContext mapContext = Context.DefaultMapContext;

                // Element names that do not resolve, elements without a layer, and layers that are
                // not selectable are skipped without notice.
                foreach (string s in CurrentProject.Structure.SelectableLayerCases.SelectedList)
                {
                    IFogElement element = CurrentProject.Structure[s];
                    if (element != null)
                    {
                        IFeatureLayer element_layer = element.ESRIFeatureLayer;
                        if (element_layer != null && element_layer.Selectable)
                        {
                            // A fresh copy is made for each layer because Calibrate and Project
                            // change the geometry they are given, and each element can have its
                            // own spatial reference.
                            IGeometry geometry = GeometryUtils.CreateCopy(selection);
                            GeometryUtils.Calibrate(geometry, element.ESRISpatialReference);
                            GeometryUtils.Project(geometry, element.ESRISpatialReference);
                            mapContext.SelectFeatures(element_layer, geometry, selectionMethod);
                            mapContext.Refresh(element_layer, esriViewDrawPhase.esriViewGeoSelection);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text and stops processing of the layers
                // that remain.
                Context.ShowErrorMessage(ex.ToString());
            }
        }
    }
}
