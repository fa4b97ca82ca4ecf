/*
 * Base class for map tools that act on exactly one pipe picked on the map. A click starts a
 * rectangle selection. When the selection stops, OnStopSelect turns the drawn geometry into a
 * search area and FindSelectedPipes queries the pipes layer for intersecting features that have an
 * ID. A warning follows when nothing matches, DoActionWithPipe runs directly for one match, and a
 * picker dialog appears for several. Deactivating the tool cancels any selection in progress, and
 * subclasses supply only DoActionWithPipe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Project;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
    public abstract class BaseSinglePipeBasedTool : FogMxTool
    {
        protected BaseSinglePipeBasedTool()
        {}

        protected override void OnClicked()
        {
            // This tool is passed to the selection object; the reference is kept so OnDeactivate
            // can break the selection off.
            this.m_mapSelection = new FogMapSimpleSelectionByRectangle(
                                        this.Context.MxApplication,
                                        this);
        }
        
        /// <summary>
        /// Receives the object ID of the single chosen pipe, either the only hit or the one picked
        /// in the dialog.
        /// </summary>
        protected abstract void DoActionWithPipe(int pipeOid);

        #region Auxiliary methods

        #region ICommand implementation

        protected override bool IsEnabled()
        {
            // Enabled only when the base conditions hold and IsCurrentProjectHystemExtran is true.
            return base.IsEnabled() && this.IsCurrentProjectHystemExtran;
        }

        #endregion // ICommand implementation

        /// <summary>
        /// Returns an empty list, not null, when the pipes layer or its object group is missing,
        /// when the ID field index is negative, or when the query throws.
        /// </summary>
        protected virtual IFogGroupObjectNamesList FindSelectedPipes(
            IGeometry selection)
        {
            IFogGroupObjectNamesList result = new FogGroupObjectNamesList();

            IFogElement pipesLayer = this.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME];
            if (pipesLayer != null)
            {
                IFogObjectGroup pipObjectGroup = pipesLayer.FogObjectGroup;
                int idFieldIndex = pipesLayer.Fields.IDField.ESRIIndex;
                if (pipObjectGroup != null && idFieldIndex > -1)
                {
                    try
                    {
                        // A copy is projected, so the caller's selection geometry keeps its own
                        // spatial reference.
                        IGeometry pipesFGDBselection = GeometryUtils.CreateCopy(selection);
                        GeometryUtils.Project(pipesFGDBselection, pipesLayer.ESRISpatialReference);

                        // The fetched fields are limited through MakeFieldsList, with the ID field
                        // named explicitly.
                        String subFields = FOGCursor.MakeFieldsList(pipesLayer, true, true,
                                                                      new string[] { pipesLayer.Fields.IDFieldName });

                        // The filter requires pipes to intersect the selection and to have a
                        // non-null ID.
                        ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                            subFields, String.Format("{0} IS NOT NULL", pipesLayer.Fields.IDField.ESRIName),
                            pipesFGDBselection,
                            pipesLayer.Fields.ShapeFieldName,
                            esriSpatialRelEnum.esriSpatialRelIntersects);

                        using (FOGCursor c = FOGCursor.MakeSearchCursor(
                                                    pipesLayer.ESRIFeatureClass, spatialFilter, true))
                        {
                            IEnumerable<IFeature> features = null;
                            // For a non-empty selection, features with empty shapes are dropped
                            // too; for an empty selection every returned feature is kept.
                            if (!GeometryUtils.IsNullOrEmpty(pipesFGDBselection))
                            {
                                features = from feature in c.Features where !GeometryUtils.IsNullOrEmpty(feature.Shape) select feature;
                            }
                            else
                            {
                                features = c.Features;
                            }

                            // The ID value is cast straight to string, so the ID field must hold
                            // text. Rows with an empty ID are skipped, and each remaining feature
                            // becomes an object name built from its ID and OID.
                            var names = 
                                     from feature in features                                       
                                     let id = (string)GdbUtils.GetRowValue(feature, idFieldIndex)                                        
                                        where !string.IsNullOrEmpty(id)
                                     select pipObjectGroup.CreateObjectName(id, feature.OID);

                            foreach (IFOGObjectName f in names)
                            {
                                result.Add(f);
                            }
                        }

                        // The filter and the projected copy are COM objects and are released
                        // explicitly after the cursor is disposed.
                        CommonUtils.ReleaseComObject(spatialFilter);

                        CommonUtils.ReleaseComObject(pipesFGDBselection);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return result;
        }

        #endregion // Auxiliary methods

        #region ICommand members
        
        public override bool OnDeactivate()
        {
            // Cancels an unfinished selection and clears the field so the next click starts fresh;
            // the method always returns true.
            if (this.m_mapSelection != null)
            {
                this.m_mapSelection.BreakSelect();
                this.m_mapSelection = null;
            }
            return true;
        }

        /// <summary>
        /// Called when a map has stopped being selected.
        /// </summary>
        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // Without a project nothing is searched and no message is shown.
                if (this.CurrentProject == null)
                {
                    return;
                }

                IEnvelope selEnvelope = selection.Envelope;
                // A drag that is a straight line, with zero width or zero height but not both, is
                // ignored; for example, a 0 by 5 envelope returns here silently.
                if ((selEnvelope.Width == 0.0 && selEnvelope.Height > 0.0) 
                    || (selEnvelope.Height == 0.0 && selEnvelope.Width > 0.0))
                {
                    return;
                }

                // A single click gives a 0 by 0 envelope. It is replaced by a circle around the
                // click whose radius is the map length of 7 screen pixels; with 0.5 map units per
                // pixel, the radius is 3.5.
                if (selEnvelope.Width == 0.0 && selEnvelope.Height == 0.0)
                {
                    double smallBufferSize = Math.Abs(
                        this.Context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X -
                        this.Context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);
                    selection = ((ITopologicalOperator)selEnvelope.UpperLeft).Buffer(smallBufferSize);
                }

                // The selection is calibrated against the pipes layer's spatial reference before
                // the query, which projects a copy to that same reference.
                GeometryUtils.Calibrate(selection, this.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME].ESRISpatialReference);
                        
                // This is a kind of identify by spatial selection
                IFogGroupObjectNamesList pipeNames = this.FindSelectedPipes(selection);
                // Zero hits give a warning, one hit acts at once, and several hits let the user
                // choose.
                if (pipeNames.Count == 0)
                {
                    this.Context.ShowWarningMessage(Common.Properties.Resources.ERROR_YOU_SHOULD_SELECT_AT_LEAST_ONE_PIPE);
                }
                else if (pipeNames.Count == 1)
                {
                    this.DoActionWithPipe(pipeNames[0].OID);
                }
                else
                {
                    IFOGObjectNameSelection objNameSelection = new FOGObjectNameSelection();
                    objNameSelection.Add(pipeNames);

                    using (FOGIntermediateIdentifyForm form = new FOGIntermediateIdentifyForm(
                                this.CurrentProject, objNameSelection))
                    {
                        if (form.ShowDialog(this.Context.ApplicationWnd) == DialogResult.OK)
                        {
                            // Pending window messages are processed after the dialog closes and
                            // before the action runs.
                            Application.DoEvents();
                            // The action runs only when the dialog reports both a group name and a
                            // non-negative OID.
                            if (!String.IsNullOrEmpty(form.SelectedGroupName) && form.SelectedOid > -1)
                            {
                                this.DoActionWithPipe(form.SelectedOid);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure anywhere in the flow is shown as the full exception text.
                this.Context.ShowErrorMessage(ex.ToString());
            }
        }

        #endregion // ICommand members
    }
}
