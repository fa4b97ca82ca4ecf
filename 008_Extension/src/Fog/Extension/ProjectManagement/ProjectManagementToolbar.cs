/*
 * Toolbar that lists the logon, project management, upload and download, edit session, map,
 * settings, licence and help commands by their ProgID strings. The constructor builds the item
 * list in order, and BeginGroup starts a new group before the next item. The order of the AddItem
 * and BeginGroup calls is therefore the layout of the toolbar. The caption is built from a
 * localized resource through MakeFullToolbarCaption, while the name is a fixed string.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;

namespace FOG.Extension.ProjectManagement
{
	[Guid("EF8BA41D-CBC4-4b3e-835D-8E68B9BE99EC"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.ProjectManagement.ProjectManagementToolbar")]
    public sealed class ProjectManagementToolbar : FogApplicationToolbar
	{
        /// <summary>
        /// PROG_ID and GUID repeat the values in the class attributes, so a change to either must
        /// be made in both places.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.ProjectManagement.ProjectManagementToolbar";
        public const string GUID = "EF8BA41D-CBC4-4b3e-835D-8E68B9BE99EC";
        public ProjectManagementToolbar()
        {
			// Each item is referenced by ProgID string, so it must match the ProgId attribute of a
			// command; for example, the new-project entry matches the ProgId on NewProjectCommand.
			AddItem("FOG.Extension.Logon.LogonCommand");
			AddItem("FOG.Extension.Logon.LogoffCommand");
			// Each BeginGroup affects the item added right after it, so moving a call shifts where
			// the group starts.
			BeginGroup();
			AddItem("FOG.Extension.ProjectManagement.NewProjectCommand");
			AddItem("FOG.Extension.ProjectManagement.OpenProjectCommand");
          	AddItem("FOG.Extension.ProjectManagement.CloseProjectCommand");
          	AddItem("FOG.Extension.ProjectManagement.EditProjectCommand");
            AddItem("FOG.Extension.ProjectManagement.CopyProjectCommand");
            AddItem("FOG.Extension.ProjectManagement.CutProjectCommand");
            BeginGroup();
            AddItem("FOG.Extension.ProjectManagement.UploadProjectCommand");
			AddItem("FOG.Extension.ProjectManagement.DownloadProjectCommand");
			BeginGroup();
			AddItem("FOG.Extension.Base.EditSessionCommand");
            BeginGroup();
			AddItem("FOG.Extension.Base.EditOutOfProjectCommand");
            BeginGroup();
            AddItem("FOG.Extension.OptimizeMapCommand");
            AddItem("FOG.Extension.ProjectManagement.SettingsCommand");
            AddItem("FOG.Extension.ProjectManagement.CloseAllWindowsCommand");
            BeginGroup();
            AddItem("FOG.Extension.ProjectManagement.LicenseCommand");
            AddItem("FOG.Extension.Help.ProjectManagementHelpCommand");
		}
		
        public override string Caption
        {
            // The localized toolbar caption passes through MakeFullToolbarCaption rather than
            // being returned as is.
            get { return MakeFullToolbarCaption(Properties.Resources.PROJECT_MANAGEMENT_TOOLBAR); }
        }

	    public override string Name
        {
            // A fixed, non-localized name, unlike Caption.
            get { return "ProjectManagementToolbar"; }
        }
    }
}
