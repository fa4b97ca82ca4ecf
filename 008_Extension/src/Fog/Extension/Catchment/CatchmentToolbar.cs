/*
 * Assembles a COM-visible toolbar by adding items in display order. Items are referenced either by
 * type or by a ProgID string, and each BeginGroup call makes the next added item start a new
 * group. The GUID and PROG_ID constants repeat the attribute values, so a change to one must be
 * mirrored in the other. Caption builds the displayed title from a resource string, and Name
 * returns a fixed internal name.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Catchment fog toolbar class
    /// </summary>
    [ComVisible(true)]
    [Guid("D8305834-8752-4934-B0EE-DB8D6102F28D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.CatchmentToolbar")]
    public sealed class CatchmentToolbar: Base.FogApplicationToolbar
    {
        /// <summary>
        /// Guid.
        /// </summary>
        public const string GUID = "D8305834-8752-4934-B0EE-DB8D6102F28D";

        /// <summary>
        /// Prog ID.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Catchment.CatchmentToolbar";

        /// <summary>
        /// Constructor
        /// </summary>
        public CatchmentToolbar()
        {
            // Resolves to "FOG.Extension.Catchment.CatchmentTypeCombobox", which must match the
            // ProgId attribute on the combobox class.
            AddItem(MethodBase.GetCurrentMethod().DeclaringType.Namespace + ".CatchmentTypeCombobox");
            AddItem(typeof(CatchmentConstructionCommand));
            AddItem(typeof(ConnectionPointToolbarCommand));
            //sep
            BeginGroup();
            // Referenced by ProgID string rather than typeof, so this command needs no
            // compile-time type reference; the string must match that command's registered ProgID
            // exactly.
            AddItem("FOG.Project.HystemExtran7.Commands.CreateConsumerTool");
            //sep
            BeginGroup();
            AddItem(typeof(ManualCatchmentAssignmentCommand));
            AddItem(typeof(AutomaticCatchmentAssignmentCommand));
            AddItem(typeof(FlashConnectedObjectsTool));
            // Namespace-built ProgID "FOG.Extension.Catchment.BuildConnectionGeometriesCommand";
            // it is resolved by name, so renaming the namespace breaks this lookup.
            AddItem(MethodBase.GetCurrentMethod().DeclaringType.Namespace + ".BuildConnectionGeometriesCommand");
            //sep
            BeginGroup();
            AddItem(MethodBase.GetCurrentMethod().DeclaringType.Namespace+".CatchmentCalculationCommand");
            //sep
            BeginGroup();
            AddItem("FOG.Project.HystemExtran7.Commands.AssignRaingaugeCommand");
            AddItem("FOG.Project.HystemExtran7.Commands.CreateNewHousingEstateCommand");
            AddItem("FOG.Project.HystemExtran7.Commands.He7FillCatchmentsWithAreaCommand");
            AddItem("FOG.Project.HystemExtran7.Commands.He7DivideSiteAreasOnCatchmentBorderCommand");
            //sep
            BeginGroup();
            AddItem(typeof(CatchmentErrorCheckingCommand));
            AddItem(MethodBase.GetCurrentMethod().DeclaringType.Namespace + ".StartTopologyCheckingCommand");
            //sep
            BeginGroup();
            // The help command is placed alone in the last group.
            AddItem("FOG.Extension.Help.CatchmentHelpCommand");
        }

        /// <summary>
        /// Toolbar caption
        /// </summary>
        public override string Caption
        {
            get
            {
                // The resource text is passed through MakeFullToolbarCaption rather than returned
                // as-is.
                return MakeFullToolbarCaption(Properties.Resources.CATCHMENT_TOOLBAR);
            }
        }

        /// <summary>
        /// Toolbar name
        /// </summary>
        public override string Name
        {
            get
            {
                // This fixed name is independent of PROG_ID and of the localized Caption.
                return "CatchmentToolbar";
            }
        }
    }
}
