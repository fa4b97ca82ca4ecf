/*
 * Map tool that runs a rectangle selection and relays its callbacks to two outside parties. A
 * chained selection tool gets the start, stop and break notices, and a receiver gets the finished
 * geometry tagged with a key. Both of them, along with the key and the selection object, are set
 * through the explicit IHiddenMapSelectionTool properties, so they are reachable only through that
 * interface. The selection object is created on the first click and dropped on deactivation. Every
 * callback swallows its own exceptions.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using Fog.Extension.Impl;
using System.Windows.Forms;

namespace Fog.Extension.Selection
{
    public abstract class FogSelectionTool : FogMxTool, IHiddenMapSelectionTool, IFogMapSelectionTool
    {
        #region Variables

        /// <summary>
        /// Chained tool; each IFogMapSelectionTool callback below is forwarded to it when it is
        /// set.
        /// </summary>
        private IFogMapSelectionTool m_tool;

        /// <summary>
        /// Gets the finished geometry together with m_key when a selection stops, and a notice when
        /// this tool is deactivated.
        /// </summary>
        private IFogMapSelectionToolReceiver m_receiver;

        private string m_key;

        #endregion

        #region Ctor

        protected FogSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.Select.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOG_SelectionTool";
        }

        #endregion

        #region FogMxCommand members

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     FOG.Common.Properties.Resources.SELECTION_TOOL_CAPTION);
        }

        public override bool OnDeactivate()
        {
            try
            {
                // m_mapSelection is inherited. An unfinished selection is broken off and the
                // reference is cleared, so the next click builds a fresh one.
                if (m_mapSelection != null)
                {
                    m_mapSelection.BreakSelect();
                    m_mapSelection = null;
                }

                if (m_receiver != null)
                {
                    m_receiver.OnDeactiveTool();
                }

                return base.OnDeactivate();
            }
            catch (Exception)
            {                
            }

            return true;
        }

        protected override void OnClicked()
        {
            try
            {
                // Only the first click after activation creates the rectangle selection. This tool
                // is passed in as the object that implements IFogMapSelectionTool.
                if (m_mapSelection == null)
                {
                    IFogMapSelection mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                    m_mapSelection = mapSelection;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IHiddenMapSelectionTool

        IFogMapSelection IHiddenMapSelectionTool.MapSelection
        {
            get { return m_mapSelection; }
            set { m_mapSelection = value; }
        }

        IFogMapSelectionTool IHiddenMapSelectionTool.SelectionTool
        {
            get { return m_tool; }
            set { m_tool = value; }
        }

        IFogMapSelectionToolReceiver IHiddenMapSelectionTool.SelectionReceiver
        {
            get { return m_receiver; }
            set { m_receiver = value; }
        }

        string IHiddenMapSelectionTool.Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        #endregion

        #region IFogMapSelectionTool Member

        void IFogMapSelectionTool.OnStartSelect()
        {
            try
            {
                if (m_tool != null)
                {
                    m_tool.OnStartSelect();
                }
            }
            catch (Exception)
            {
            }
        }

        void IFogMapSelectionTool.OnStopSelect(IGeometry selection)
        {
            try
            {
                if (m_tool != null)
                {
                    m_tool.OnStopSelect(selection);
                }
                // The receiver is called after the chained tool, and only on stop; start and break
                // are never reported to it.
                if (m_receiver != null)
                {
                    m_receiver.OnMapSelected(selection, m_key);
                }
            }
            catch (Exception)
            {
            }
        }
       
        void IFogMapSelectionTool.OnBreakSelect()
        {
            try
            {
                if (m_tool != null)
                {
                    m_tool.OnBreakSelect();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
