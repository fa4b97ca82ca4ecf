/*
 * Defines a toolbar listing six network commands by ProgId in display order, then a separate group
 * holding the help command. Caption comes from a resource string, and Name is a fixed identifier.
 */
using System;

using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;

namespace FOG.Extension.Network.AssignValues
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E4B82ACE-8A26-48fc-BF92-3997097645BF")]
    [ProgId(PROG_ID)]
    [ComVisible(true)]
    public class AssignToolbar : FogApplicationToolbar
    {
        /// <summary>
        /// The ProgId attribute reads this constant, but GUID only repeats the literal in the Guid
        /// attribute, so editing one does not update the other.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Network.AssignToolbar";
        public const string GUID = "E4B82ACE-8A26-48fc-BF92-3997097645BF";

        public AssignToolbar()
        {
            AddItem("FOG.Extension.Network.TopLevelEqualToTerrainLevelCommand");
            AddItem("FOG.Extension.Network.LowestLevelFromTerrainCommand");
            AddItem("FOG.Extension.Network.TopLevelFromLowestLevelCommand");
            AddItem("FOG.Extension.Network.LowestLevelFromTopLevelCommand");
            AddItem("FOG.Extension.Network.ManholeLevelEqualToPipeLevelCommand");
            AddItem("FOG.Extension.Network.PipeLevelEqualToManholeLevelCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.AssignHelpCommand");
        }

        public override string Caption
        {
            get { return MakeFullToolbarCaption(Properties.Resources.ASSIGN_TOOLBAR_CAPTION); }
        }

        public override string Name
        {
            get { return "FOGAssignToolbar"; }
        }
    }
}
