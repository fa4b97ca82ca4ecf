/*
 * Defines the COM-visible standard toolbar by listing the ProgIDs of the commands it hosts, in
 * display order. These are project management, import/export, the network, catchment and
 * computation toggles, results, selection, identity, curves and longitudinal profile. The mode
 * menu and then the tools help command each open a new group through BeginGroup. The GUID and
 * PROG_ID constants feed the COM attributes, and the caption is built from a resource through
 * MakeFullToolbarCaption.
 */
using System;
using System.Runtime.InteropServices;

namespace FOG.Extension.Base
{
    [ComVisible(true), Guid(GUID), ClassInterface(ClassInterfaceType.None),
    ProgId(PROG_ID)]
    public sealed class StandardToolbar : FogApplicationToolbar
    {
        public const string GUID = "e675815b-6cdb-4d99-8fd5-e57aca7426cb";
        public const string PROG_ID = "FOG.Extension.Base.StandardToolbar";
        public StandardToolbar()
        {
            AddItem("FOG.Extension.ProjectManagement.ProjectManagementToolbarCommand");
            AddItem("FOG.Extension.ImportExport.ImportExportToolbarCommand");
            AddItem("FOG.Extension.Network.NetworkToolbarOnOffCommand");
            AddItem("FOG.Extension.Catchment.CatchmentToolbarOnOffCommand");
            AddItem("FOG.Extension.Simulation.ComputationToolbarOnOffCommand");
            AddItem("FOG.Extension.Results.ResultsToolbarCommand");
            AddItem("FOG.Extension.Base.SelectionCommand");
            AddItem("FOG.Extension.Network.IdentityToolbarCommand");
            AddItem("FOG.Extension.Curves.CurvesToolbarCommand");
            AddItem("FOG.Extension.LongitudinalProfile.LongitudinalProfileToolbarCommand");
            BeginGroup();
            AddItem("FOG.Extension.Base.ModeMenu");

            BeginGroup();
            AddItem("FOG.Extension.Help.ToolsHelpCommand");
        }
        public override string Caption
        {
            get
            {
                return MakeFullToolbarCaption(Properties.Resources.STANDARD_TOOLBAR_NAME);
            }
        }

        public override string Name
        {
            // A fixed name that does not depend on the localized caption.
            get { return "StandardToolbar"; }
        }
    }
}
