/*
 * Defines the EPANET demand toolbar that ArcGIS builds from command ProgIDs. The constructor lists
 * the commands in display order: catchment construction and connection points, then automatic
 * assignment, the demands menu and help, with BeginGroup starting each new group. Caption and Name
 * give the toolbar its localized title and fixed internal name.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Extension.Base;
using FOG.Extension.Properties;


// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment
{
    [ProgId(PROG_ID)]
    [Guid(GUID)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class FOGEpanetDemandToolbar : FogApplicationToolbar
    {
        #region Class Members

        /// <summary>
        /// ProgId and Guid attributes read these constants, so changing them changes the COM
        /// registration.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Catchment.FOGEpanetDemandToolbar";
        public const string GUID = "4CC73037-1CC3-41cd-8B0E-9912BDEBB64A";

        #endregion

        #region Class Constructor

        public FOGEpanetDemandToolbar()
        {
            // Each string must match the ProgId of a registered command or menu.
            AddItem("FOG.Extension.Catchment.CatchmentConstructionCommand");
            AddItem("FOG.Extension.Catchment.ConnectionPointToolbarCommand");
            BeginGroup();
            AddItem("FOG.Extension.Catchment.AutomaticCatchmentAssignmentCommand");
            BeginGroup();
            AddItem("FOG.Extension.Catchment.EpanetDemandsMenu");
            BeginGroup();
            AddItem("FOG.Extension.Help.CatchmentHelpCommand");
        }
        #endregion

        #region IToolbarDef Implementation

        public override string Caption
        {
            get
            {
                return MakeFullToolbarCaption(Resources.EPANET_DEMAND_TOOLBAR_CAPTION);
            }
        }

        public override string Name
        {
            get
            {
                // Fixed internal name, kept apart from the localized caption.
                return "FOG_Epanet_DemandToolbar";
            }
        }

        #endregion
    }
}
