/*
 * A toolbar command that asks the project network to snap pipes to manholes in a single call, and
 * is enabled only while the current project is being edited. A user cancellation and a
 * NotApplicableDataException are both reported as information messages; any other exception is
 * shown as an error with its full text.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Network.Construction;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.SystemUI;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
	[Guid("af35fb4e-c20f-4313-9598-909c81ead67a")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.Network.ToolBarDesign.SnappingPipeToManholeCommand")]
    [ComVisible(true)]
	public sealed class SnappingPipeToManholeCommand : FogMxCommand
	{
        /// <summary>
        /// Public so that other code can refer to this command by name; the constructor assigns the
        /// same value to m_commandName.
        /// </summary>
        public const string COMMAND_NAME = "FOGDesign_SnappingPipeToManholeCommand";
		public SnappingPipeToManholeCommand()
		{
            BitmapName = "FOG.Extension.Network.Design.res.SnappingPipeToManholeCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = COMMAND_NAME;
		}

       public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.SNAPPING_PIPE_TO_MANHOLE_COMMAND);
        }

       protected override void OnClicked()
       {
           try
           {
               CurrentProject.Structure.Network.SnapPipesToManholes();
           }
           catch (OperationAbortedException)
           {
               Context.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
           }
           catch (NotApplicableDataException ex)
           {
               Context.ShowInfoMessage(ex.Message);
           }
           catch (Exception ex)
           {
               Context.ShowErrorMessage(ex.ToString());
           }
       }

       protected override bool IsEnabled()
       {
           return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
       }
	}
}
