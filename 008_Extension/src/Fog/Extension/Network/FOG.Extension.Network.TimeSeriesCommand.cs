/*
 * One button serves two roles depending on project type. In simulation projects it opens the time
 * series set editor; in all other projects it opens the simulation result manager's time series
 * viewer. Enablement needs the base check plus either IsCurrentProjectHystemExtran or a time
 * series element backed by a non-null ESRI feature class.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("688841DF-D869-451a-A0F6-84F35219A7ED")]
    [ProgId("FOG.Extension.Network.TimeSeriesEditorCommand")]
    [ComVisible(true)]
    public sealed class TimeSeriesCommand : FogMxCommand
    {
        public TimeSeriesCommand()
        {
            this.BitmapName = "FOG.Extension.Network.res.TimeSeriesEditor.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_TimeSeriesEditorCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            // Simulation projects get the editor caption; the Unknown entry covers every other project
            // type with the viewer caption.
            SetCaptionMessageTooltip(ProjectTypes.Simulation, Resources.TIME_SERIES_COMMAND);
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.TIME_SERIES_VIEWER_COMMAND_CAPTION);
        }
        protected override void OnClicked()
        {
            // Matches the split in ResetCaptionMessageTooltip: Simulation opens the editor, and
            // every other type, including Unknown, opens the viewer.
            if(CurrentProject.ProjectType == ProjectTypes.Simulation)
            {
                CurrentProject.Structure.TimeSeriesSet.Editor.ShowWindow(true);
            }
            else
            {
                CurrentProject.Structure.Simulation.ResultManager.OpenTimeSeriesViewer();
            }
        }
        protected override bool IsEnabled()
        {
            // HystemExtran projects are enabled without checking the time series element, while
            // other projects need that element present with a feature class.
            return base.IsEnabled() && (this.IsCurrentProjectHystemExtran || (this.CurrentProject.Structure[StructureConstants.TimeSeries.ELEMENT_NAME] != null && 
                   this.CurrentProject.Structure[StructureConstants.TimeSeries.ELEMENT_NAME].ESRIFeatureClass != null));
        }
    }
}
