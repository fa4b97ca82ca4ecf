/*
 * Adds a command that mirrors the current longitudinal profile into an element of the ArcMap page
 * layout through ProfileManager. The button is enabled only while the active view is a page
 * layout. A failure shows a fixed error message.
 */
using FOG.Common;
using FOG.Extension.LongitudinalProfile;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Project = FOG.Extension.Properties.Resources;
using AppRes = FOG.Common.Properties.Resources;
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
	/// Summary description for InsertProfileToLayoutViewCommand.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.LongitudinalProfile.InsertProfileToLayoutViewCommand")]
	[Guid("67CBAA8F-50D5-4a39-B601-2DB531514FEC")]
	[ComVisible(true)]
	public sealed class InsertProfileToLayoutViewCommand : FogMxCommand
	{
		public InsertProfileToLayoutViewCommand()
		{
			// A simple button, so a click runs OnClicked directly.
			ButtonType = FogButtonTypes.Simple;
			BitmapName = "FOG.Extension.LongitudinalProfile.res.InsertToLayoutView.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "LongitudinalProfile_InsertProfileToLayoutViewCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.INSERT_PROFILE_TO_LAYOUT_VIEW_COMMAND });
		}

		protected override void OnClicked()
		{
			try
			{
				// Called only when IsEnabled allowed the click, which means a page layout is the
				// active view.
				Extension.ProfileManager.MirrorProfileToLayoutElement();
			}
			catch (Exception)
			{
                // The exception is caught without its details. The user sees only the resource
                // message about loading the profile into the view.
                Context.ShowErrorMessage(AppRes.ERROR_CANT_LOAD_LP_TO_VIEW);
			}
		}

		protected override bool IsEnabled()
		{
			// Uses the same page-layout test as the graphics conversion command.
			return base.IsEnabled() && (((IMxDocument)Extension.Application.Document).ActiveView is IPageLayout);
		}
	}
}
