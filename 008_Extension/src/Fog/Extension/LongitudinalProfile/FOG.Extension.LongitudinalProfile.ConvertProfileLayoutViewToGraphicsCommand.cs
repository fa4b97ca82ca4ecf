/*
 * Adds a command that turns the selected or default profile element in the layout into plain
 * graphics, using the extension's ProfileManager. The button is enabled only while the ArcMap
 * document's active view is a page layout. Any exception is reported with its message.
 */
using FOG.Common;
using FOG.Extension.LongitudinalProfile;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Project = FOG.Extension.Properties.Resources;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.GraphControls.ArcMapCommons;
using Fog.Extension.Impl;

namespace FOG.Extension.LongitudinalProfile
{
	/// <summary>
	/// Summary description for ConvertProfileLayoutViewToGraphics.
	/// </summary>
	[ProgId("FOG.Extension.LongitudinalProfile.ConvertProfileLayoutViewToGraphicsCommand")]
	[Guid("2CFF186E-6883-426c-9E1D-D7E14881D088")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ConvertProfileLayoutViewToGraphicsCommand : FogMxCommand
	{
		public ConvertProfileLayoutViewToGraphicsCommand()
		{
			ButtonType = FogButtonTypes.Simple;
			BitmapName = "FOG.Extension.LongitudinalProfile.res.ConvertProfileLayoutViewToGraphicsCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "LongitudinalProfile_ConvertProfileLayoutViewToGraphicsCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.PROFILE_LAYOUT_VIEW_TO_GRAPHICS_COMMAND });
		}

		protected override void OnClicked()
		{
			try
			{
				// ProfileManager chooses the element: the selected one if there is one, otherwise
				// a default.
				Extension.ProfileManager.ConvertSelectedOrDefaultProfileElementToGraphics();
			}
            catch (Exception ex)
			{
                // Unlike the other profile commands, which show fixed resource text, this one
                // shows the exception's own message.
                Context.ShowErrorMessage(ex.Message);
			}
		}

		protected override bool IsEnabled()
		{
			// The direct cast to IMxDocument throws if the document is not one. The is test then
			// allows only a page layout, not a data view.
			return base.IsEnabled() && (((IMxDocument)Extension.Application.Document).ActiveView is IPageLayout);
		}
	}
}
