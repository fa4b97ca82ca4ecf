/*
 * Provides a map tool with a cross cursor for viewing crossing sections. DoActionWithPipe,
 * overridden from the single-pipe base tool, receives an integer object id and hands it to the
 * project's editors to show that pipe's crossing section.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project;

namespace FOG.Extension.Network.Design
{
    [Guid("07B947D5-66D4-4db0-B5C2-0A4FC8FC64D1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Network.CrossingSectionViewerTool")]
    [ComVisible(true)]
    public sealed class CrossingSectionViewerTool : BaseSinglePipeBasedTool
    {
        public CrossingSectionViewerTool()
            : base()
        {
            this.CurrentCursor = Cursors.Cross;
            this.BitmapName = "FOG.Extension.Network.Design.res.CrossingSectionViewerTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_CrossingSectionViewerTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.CROSSING_SECTION_VIEWER_TOOL);
        }

        protected override void DoActionWithPipe(int pipeOid)
        {
            // The id is passed on unchanged; apart from this call, the class only sets the
            // caption, bitmap, cursor and command name.
            CurrentProject.Structure.Editors.ShowCrossingSection(pipeOid);
        }
    }
}
