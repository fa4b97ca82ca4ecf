/*
 * Adds a toolbar-type command that docks the import/export toolbar. The constructor names that
 * toolbar through ImportExportToolbar.PROG_ID and then sets the bitmap, category, caption and
 * command name.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;
using Project = FOG.Extension.Properties.Resources;

namespace FOG.Extension.ImportExport
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Summary description for ImportExportToolbarCommand.
	/// </summary>
	[ProgId("FOG.Extension.ImportExport.ImportExportToolbarCommand")]
	[Guid("3A725752-F14D-43f4-AB45-DC61D0CB9A7B")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class ImportExportToolbarCommand : FogMxCommand
	{
		public ImportExportToolbarCommand()
		{
			// Toolbar buttons dock the toolbars listed for them, not run an OnClicked action.
			ButtonType = FogButtonTypes.Toolbar;
			// Uses the constant rather than a string literal, so a ProgID change on the toolbar
			// carries over here.
			SetDockedToolBarProgIDs(ProjectTypes.Unknown, new[] { ImportExportToolbar.PROG_ID });
			BitmapName = "FOG.Extension.ImportExport.res.ImportExportToolbarCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "ImportExport_ImportExportToolbarCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.IMPORT_EXPORT_TOOLBAR_COMMAND_CAPTION });
		}
	}
}
