/*
 * Zooms the map to the longitudinal section currently shown in the profile editor. The command is
 * enabled only while the profile manager exists and the editor dockable window is visible. The
 * click handler checks that the window is visible again before handing the zoom to the profile
 * manager; if the window has been hidden in the meantime, it shows an info message instead. A
 * missing current profile arrives as NoCurrentProfileException and is shown as an info message.
 * Any other exception is reported as an error that shows only its message text.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Controls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Extension;
using FOG.GraphControls;
using FOG.Common;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;


namespace FOG.Extension.LongitudinalProfile
{
	[Guid("DA3A4F98-3757-4aaa-8B40-9E00164CA26B"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.LongitudinalProfile.ZoomToProfileCommand")]
	public sealed class ZoomToProfileCommand : FogMxCommand
	{
        public ZoomToProfileCommand()
        {
            base.BitmapName = "FOG.Extension.LongitudinalProfile.res.ZoomToProfile.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_ZoomToProfileCommand";
        }
		
		public override void ResetCaptionMessageTooltip()
		{
            // Caption, message and tooltip all come from this one resource string, registered for
            // ProjectTypes.Unknown.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.ZOOM_TO_PROFILE_COMMAND);
		}
		
	    protected override void OnClicked()
		{
	    	try{

                IDockableWindow dw = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
                if (dw != null && dw.IsVisible())
                {
                    try
                    {
                        // The inner catch handles only the missing-profile case, so any other
                        // failure while zooming falls through to the outer handler and is shown as
                        // an error.
                        Extension.ProfileManager.ZoomMapToCurrentLongitudinalSection();
                    }
                    catch (NoCurrentProfileException)
                    {
                        Context.ShowInfoMessage(FOG.Common.Properties.Resources.NO_DATA_IN_LP);
                    }
                }
                else
                    Context.ShowInfoMessage(Properties.Resources.LP_WINDOW_IS_INVISIBLE);
		    }
		    catch(Exception ex) {
		        // Only the exception's Message is shown here, not its stack trace, unlike the
		        // project-management commands, which show ex.ToString().
		        Context.ShowErrorMessage(ex.Message);
		    }
		}
		protected override bool IsEnabled()
		{
            // Enabled only while the profile manager exists and the editor window is visible; the
            // window is null-checked before IsVisible is called.
            return base.IsEnabled() && Extension.ProfileManager != null &&
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow != null &&
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow.IsVisible();
		}
		
	}
}
