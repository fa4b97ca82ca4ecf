using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
	public abstract class CloseAllWindowsCommand : Impl.FogMxCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected CloseAllWindowsCommand()
		{
			BitmapName = "Fog.Extension.ProjectManagement.res.CloseAllWindowsCommand.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "ProjectManagement_CloseAllWindowsCommand";
		}

		/// <summary>
		/// Resets the caption, the tooltip text and the text of the message for the command.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(
				ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.CLOSE_ALL_WINDOWS_COMMAND,
				FOG.Extension.Properties.Resources.CLOSE_ALL_WINDOWS_COMMAND_TOOLTIP,
				FOG.Extension.Properties.Resources.CLOSE_ALL_WINDOWS_COMMAND);

		/// <summary>
		/// This method gets all dockable windows take forbidden to close.
		/// </summary>
		/// <returns>UID-objects for each forbidden dockable window type</returns>
		private UID[] GetExceptionalDockableWindowUids()
		{
			// A fresh application object is created only to resolve which window types are exempt
			// from closing.
			var fogApplication = new Fog.Application.FogApplicationFactory().CreateApplication();

			// Each exempt type is turned into a registry-style UID string in braces ("B" format),
			// the form in which dockable windows are identified.
			var exceptionalUIDs = GetExceptionalDockableWindowTypes(fogApplication)
				.Select(type =>
					new UIDClass
					{
						Value = type.GUID.ToString("B")
					})
				.Cast<UID>().ToArray();

			return exceptionalUIDs;
		}

		/// <summary>
		/// Gets a hash set under collected all dockable window types take forbidden to close.
		/// </summary>
		/// <param name="fogApplication">The FOG application</param>
		/// <returns>The hash set under collected all dockable window types take forbidden to close</returns>
		protected virtual HashSet<Type> GetExceptionalDockableWindowTypes(IFogApplication fogApplication)
		{
			var longitudinalProfileDatasetType =
				((IDockableWindows)fogApplication.ExtensionEnvironment).GetImplementatingType<ILongitudinalProfileDataset>();

			var exceptionalTypes =
				new HashSet<Type>();
			exceptionalTypes.Add(longitudinalProfileDatasetType);

			return exceptionalTypes;
		}

		/// <summary>
		/// Called if the user clicked to the command.
		/// </summary>
		protected override void OnClicked()
		{
			try
			{
				// Every window of the current project is closed except those whose UIDs are passed
				// here.
				CurrentProject.CloseAllWindows(GetExceptionalDockableWindowUids());
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}
	}
}
