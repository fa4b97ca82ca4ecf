/*
 * Registers the base identify tool, layer combobox and group editing command under this
 * extension's COM identities, each with a CommandName derived from its ProgId. The combobox is
 * widened after creation. It names this namespace's ObjectInfoTool as the tool to activate, and
 * links to it through the command item looked up by that tool's class GUID.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using Fog.Extension.Base;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network.Identify
{
  
    // ###### ObjectInfoTool #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("7e1f37fa-b11a-4452-83c9-5733035ac0c2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Identify.ObjectInfoTool")]
    public sealed class ObjectInfoTool : Fog.Extension.Network.Identify.ObjectInfoTool
    {
        public ObjectInfoTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Identify_ObjectInfoTool";
        }
    }

   
    // ###### IdentifiableLayersCombobox ######

    // ->FogNetwork

    [ComVisible(true)]
    [Guid("7c25de79-d95e-4e39-aea6-aa1043015a00")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Identify.IdentifiableLayersCombobox")]
    public sealed class IdentifiableLayersCombobox : Fog.Extension.Network.Identify.IdentifiableLayersCombobox
    {
        public IdentifiableLayersCombobox()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Identify_IdentifiableLayersCombobox";
        }
        /// <summary>
        /// base.OnCreated runs first, so the width of 170 set afterwards overrides any width it
        /// leaves on m_combobox.
        /// </summary>
        protected override void OnCreated()
        {
            base.OnCreated();
            
            this.m_combobox.Width = 170;
        }
        

        protected override ICommandItem OnControlSelectToolToActivate
        {
            get
            {
                // typeof(ObjectInfoTool) resolves to the sealed subclass in this namespace.
                // Formatting its Guid attribute with "B" gives the braced form
                // {7e1f37fa-b11a-4452-83c9-5733035ac0c2}, which is the key Context.GetCommandItem
                // looks up.
                return Context.GetCommandItem(typeof (ObjectInfoTool).GUID.ToString("B"));
            }
        }
    }

    // ###### GroupEditingCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("02fc6ec2-05a5-463d-81b9-783e0fe2c16d")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Identify.GroupEditingCommand")]
    public sealed class GroupEditingCommand : Fog.Extension.Network.Identify.GroupEditingCommand
    {
        public GroupEditingCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Identify_GroupEditingCommand";
        }

        /// <summary>
        /// Returns a constant true, as the dialog-opening design commands do.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }
    }
}
