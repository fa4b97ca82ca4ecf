/*
 * Builds the identify toolbar from the layer combobox and the object info tool, followed, after a
 * group break, by the group editing command.
 */
using System.Runtime.InteropServices;
using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Properties;
using Fog.HystemExtran.Extension.Network.Identify;

namespace Fog.HystemExtran.Extension.Network.Identify
{
    [ComVisible(true)]
    [Guid("029bc145-7663-468d-8a3a-7c79111bb4b3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Identify.IdentifyToolbar")]
    public sealed class IdentifyToolbar : FogApplicationToolbar
    {
        public IdentifyToolbar()
        {
            // Items appear in the order they are added; BeginGroup starts a new group before
            // GroupEditingCommand, which sets it apart from the first two items.
            AddItem(typeof(Fog.HystemExtran.Extension.Network.Identify.IdentifiableLayersCombobox));
            AddItem(typeof(Fog.HystemExtran.Extension.Network.Identify.ObjectInfoTool));
            BeginGroup();
            AddItem(typeof(Fog.HystemExtran.Extension.Network.Identify.GroupEditingCommand));
        }

        /// <summary>
        /// The IDENTIFY_TOOLBAR resource is passed through MakeFullToolbarCaption instead of being
        /// shown as is.
        /// </summary>
        public override string Caption { get { return MakeFullToolbarCaption(Resources.IDENTIFY_TOOLBAR); } }
        public override string Name { get { return "IdentifyToolbar"; } }
    }
}
