/*
 * Lets a derived class capture one map point per activation. It does this by switching the
 * application's current tool to a shared coordinate tool, then restoring the previous tool
 * afterwards. Initialize ties a check-box button to the flow: checking it runs
 * ActivateMapPointTool, and unchecking it runs DeactivateMapPointTool. The coordinate tool calls
 * back through IFogCoordinateToolReceiver, and a point that is not empty goes to ProcessMapPoint
 * before the tool is released. A nesting counter marks the moments when this class itself changes
 * the current tool, so callbacks raised during those changes are ignored instead of undoing the
 * switch.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Fog.Application;

namespace FOG.Project.GUI
{
    public abstract class FogMapCoordinateReciever : IFogCoordinateToolReceiver, IDisposable
    {
        /// <summary>
        /// Counts nested sections in which this receiver is changing tool state;
        /// DeactivateMapPointTool and OnDeactiveTool return early while it is above zero.
        /// </summary>
        private readonly SimpleMonitor m_mapCoordinateToolMonitor = new SimpleMonitor();
        /// <summary>
        /// Tool that was current before activation, put back by DeactivateCurrentTool.
        /// </summary>
        private ICommandItem m_previousTool;

        void IFogCoordinateToolReceiver.OnDeactiveTool()
        {
            try
            {
                // Set while ActivateMapPointTool or DeactivateMapPointTool is switching tools, so
                // a deactivation callback caused by that switch is ignored.
                if (m_mapCoordinateToolMonitor.InProcess)
                {
                    return;
                }

                DeactivateMapPointTool();
            }
            catch (Exception ex)
            {
                // Failures in this callback are only traced, not shown to the user.
                Trace.WriteLine(ex.ToString());
            }
        }

        void IFogCoordinateToolReceiver.OnPointSelected(IPoint selectedPoint, string ownerName)
        {
            try
            {
                if (GeometryUtils.IsNullOrEmpty(selectedPoint))
                {
                    throw new Exception("Empty geometry is not allowed");
                }

                // If ProcessMapPoint throws, deactivation is skipped and the tool stays active;
                // the error is shown instead.
                ProcessMapPoint(selectedPoint);

                DeactivateMapPointTool();
            }
            catch (Exception ex)
            {
                ShowErrorMessageSafe(ex);
            }
        }

        public void Dispose()
        {
            // Without a context there is no current tool to restore, so nothing is released.
            if (Context == null)
            {
                return;
            }

            DeactivateMapPointTool();
        }

        public void Initialize()
        {
            if (ToolButton == null)
            {
                throw new InvalidOperationException("Can't initialize without tool button");
            }

            if (Context == null)
            {
                throw new InvalidOperationException("Can't initialize without application context");
            }

            // Must run before the button can drive the tool, and both properties have to be set
            // first.
            ToolButton.CheckedChanged += OnToolButtonCheckedChanged;
        }

        public FOG.Common.ApplicationContext Context { get; set; }

        public CheckBox ToolButton { get; set; }

        public void ActivateMapPointTool()
        {
            var coordinateToolCommandItem = GetCoordinateToolCommandItem();
            if (coordinateToolCommandItem == null)
            {
                throw new Exception("commandItem is null");
            }

            var fogCoordinateTool = coordinateToolCommandItem.Command as IFogCoordinateTool;
            if (fogCoordinateTool == null)
            {
                throw new Exception("Selected tool doesn't support IFOGCoordinateTool");
            }

            // The coordinate tool is shared, so it is pointed at this receiver on each activation.
            fogCoordinateTool.CoordinateReceiver = this;

            fogCoordinateTool.OwnerName = null;

            // Recorded before switching so that DeactivateCurrentTool can restore it.
            m_previousTool = Context.CurrentTool;

            // The monitor is held while the current tool changes, so an OnDeactiveTool callback
            // raised by the switch returns early.
            using (m_mapCoordinateToolMonitor.Enter())
            {
                Context.CurrentTool = coordinateToolCommandItem;
            }
        }

        public void DeactivateMapPointTool()
        {
            // Re-entry guard: a call made while this receiver is already switching tools does
            // nothing.
            if (m_mapCoordinateToolMonitor.InProcess)
            {
                return;
            }

            using (m_mapCoordinateToolMonitor.Enter())
            {
                // The handler is detached while unchecking, so setting Checked does not route back
                // through OnToolButtonCheckedChanged.
                ToolButton.CheckedChanged -= OnToolButtonCheckedChanged;
                ToolButton.Checked = false;
                ToolButton.CheckedChanged += OnToolButtonCheckedChanged;

                ICommandItem commandItem = GetCoordinateToolCommandItem();
                if (commandItem != null)
                {
                    var fogCoordinateTool = commandItem.Command as IFogCoordinateTool;

                    if (fogCoordinateTool != null)
                    {
                        // The receiver is cleared only if it is still this one, so another
                        // receiver that has since taken the shared tool keeps it.
                        if (ReferenceEquals(fogCoordinateTool.CoordinateReceiver, this))
                        {
                            fogCoordinateTool.CoordinateReceiver = null;
                        }
                    }

                    // The previous tool is restored only when the current tool's UID matches the
                    // coordinate tool; if the current tool is already a different one, it is left
                    // as it is.
                    if ((Context.CurrentTool != null) && ((IUID)Context.CurrentTool.ID).Compare(commandItem.ID))
                    {
                        DeactivateCurrentTool();
                    }
                }

                if (Context != null)
                {
                    Context.StatusBarText = string.Empty;
                }
            }
        }

        private void OnToolButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ToolButton.Checked)
                {
                    ActivateMapPointTool();
                }
                else
                {
                    DeactivateMapPointTool();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessageSafe(ex);
            }
        }

        /// <summary>
        /// Falls back to the shared error dialog with no owner when no context is set.
        /// </summary>
        private void ShowErrorMessageSafe(Exception ex)
        {
            if (Context != null)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
            else
            {
                CommonUtils.ShowUnknownErrorMessage(null, ex);
            }
        }

        private void DeactivateCurrentTool()
        {
            try
            {
                Context.CurrentTool = m_previousTool;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private ICommandItem GetCoordinateToolCommandItem()
        {
            if (Context == null)
            {
                throw new InvalidOperationException("Context is not specified");
            }

            // The GUID is read on each call from a newly created application's extension
            // environment.
            string guidString = new FogApplicationFactory().CreateApplication().ExtensionEnvironment.CoordinateToolGuid;

            ICommandItem commandItem = Context.GetCommandItem(guidString);
            if (commandItem == null)
            {
                throw new Exception("Could not find the tool corresponding to GUID=" + guidString);
            }

            return commandItem;
        }

        protected abstract void ProcessMapPoint(IPoint point);

        /// <summary>
        /// Nesting counter: Enter increments and returns this object, and disposing that result
        /// decrements, so "using (Enter())" marks a section. Sections stack; for example, two Enter
        /// calls leave InProcess true until both results are disposed.
        /// </summary>
        private class SimpleMonitor : IDisposable
        {
            private int m_counter;

            public bool InProcess
            {
                get { return m_counter > 0; }
            }

            public IDisposable Enter()
            {
                m_counter++;
                return this;
            }

            public void Dispose()
            {
                m_counter--;
            }
        }
    }
}
