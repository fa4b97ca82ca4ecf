using System;
using System.Diagnostics;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.MapSelection
{
    /// <summary>
    /// Base of the map selections that draw one shape with a display feedback and hand it to the
    /// selection tool. The derived class starts and completes the shape; the base follows the
    /// mouse, snaps when asked and cancels on Escape.
    /// </summary>
    public abstract class FogMapSimpleSelection<TFeedback> : IFogMapSelection
        where TFeedback : class, IDisplayFeedback
    {
        protected const int BUTTON_LEFT = 1;
        protected const int KEY_SPACE = 0x20;
        protected const int KEY_ESCAPE = 0x1B;

        private readonly IFogMapSelectionTool m_tool;
        private readonly bool m_respectSnapAgents;

        protected FogMapSimpleSelection(IMxApplication app, IFogMapSelectionTool tool)
            : this(app, tool, false)
        {
        }

        protected FogMapSimpleSelection(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (tool == null) throw new ArgumentNullException(nameof(tool));
            MxApplication = app;
            m_tool = tool;
            m_respectSnapAgents = respectSnapAgents;
        }

        protected IMxApplication MxApplication { get; private set; }

        /// <summary>
        /// The editor of the host, or null when it has none.
        /// </summary>
        protected IEditor Editor
        {
            get { return ((IApplication)MxApplication).FindExtensionByName("ESRI Object Editor") as IEditor; }
        }

        /// <summary>
        /// The shape being drawn; null while no selection runs.
        /// </summary>
        protected TFeedback DisplayFeedback { get; set; }

        /// <summary>
        /// The map point under the mouse at the last move, snapped when the selection respects
        /// snap agents.
        /// </summary>
        protected IPoint ActivePoint { get; set; }

        protected void NotifyToolThatStartHappened()
        {
            m_tool.OnStartSelect();
        }

        protected void NotifyToolThatStopHappened(IGeometry selection)
        {
            m_tool.OnStopSelect(selection);
        }

        /// <summary>
        /// Drops the shape being drawn and tells the tool.
        /// </summary>
        public virtual void BreakSelect()
        {
            bool wasActive = DisplayFeedback != null;
            DisplayFeedback = null;
            ActivePoint = null;
            if (wasActive)
            {
                MxApplication.Display.Invalidate(null, true, (short)esriScreenCache.esriNoScreenCache);
                m_tool.OnBreakSelect();
            }
        }

        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
            try
            {
                IPoint point = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);
                if (m_respectSnapAgents)
                {
                    var snapEnvironment = Editor as ISnapEnvironment;
                    if (snapEnvironment != null)
                    {
                        snapEnvironment.SnapPoint(point);
                    }
                }
                ActivePoint = point;
                if (DisplayFeedback != null)
                {
                    DisplayFeedback.MoveTo(point);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        public virtual void OnDblClick()
        {
        }

        /// <summary>
        /// Escape drops the shape being drawn.
        /// </summary>
        public virtual void OnKeyDown(int keyCode, int shift)
        {
            if (keyCode == KEY_ESCAPE && DisplayFeedback != null)
            {
                BreakSelect();
            }
        }

        public virtual void Refresh(int hdc)
        {
            if (DisplayFeedback != null)
            {
                DisplayFeedback.Refresh(hdc);
            }
        }
    }
}
