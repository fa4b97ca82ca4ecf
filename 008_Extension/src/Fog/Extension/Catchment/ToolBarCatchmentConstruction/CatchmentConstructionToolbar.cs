/*
 * Defines the toolbar for building catchments, made up of command ProgIDs in display order. The
 * groups are: create, disjoint create and cut-out tools; join and split by polyline or polygon;
 * delete; and help. Caption and Name give its localized title and fixed internal name.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Extension.Base;
using FOG.Extension.Properties;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ProgId(PROG_ID)]
    [Guid(GUID)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class CatchmentConstructionToolbar : FogApplicationToolbar
    {
        #region Class Members

        /// <summary>
        /// Read by the ProgId and Guid attributes, so these values are the COM registration
        /// identity.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Catchment.CatchmentConstructionToolbar";
        public const string GUID = "AF5ECF3B-B3F3-4f8f-9712-67B952D2CCCC";

        #endregion

        #region Class Constructor

        public CatchmentConstructionToolbar()
        {
            // Strings must match registered tool ProgIds; an unknown one does not appear as a
            // working item.
            AddItem("FOG.Extension.Catchment.CreateCatchmentTool");
            AddItem("FOG.Extension.Catchment.CreateDisjointCatchmentTool");
            AddItem("FOG.Extension.Catchment.CutAreaOutFromCatchmentTool");
            // Starts a new visual group before the join and split commands.
            BeginGroup();
            AddItem("FOG.Extension.Catchment.JoinSelectedCatchmentsCommand");
            AddItem("FOG.Extension.Catchment.SplitCatchmentsByPolylineTool");
            AddItem("FOG.Extension.Catchment.SplitCatchmentsByPolygonTool");
            BeginGroup();
            AddItem("FOG.Extension.Catchment.DeleteSelectedCatchmentsCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.DesignCatchmentHelpCommand");
        }

        #endregion

        #region IToolbarDef Implementation

        public override string Caption
        {
            get
            {
                return MakeFullToolbarCaption(Resources.CATCHMENT_CONSTRUCTION_TOOLBAR_NAME);
            }
        }

        public override string Name
        {
            get
            {
                // Fixed internal identifier, apart from the localized caption.
                return "FOGCatchmentConstructionToolbar";
            }
        }
        #endregion
    }
}
