/*
 * Defines a COM-visible submenu that groups the deletion commands for inlets, breaklines, control
 * sections and terrain sections, in that order. ToolsMenu adds this submenu as a single item.
 */
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DTools
{
    using System;
    using System.Runtime.InteropServices;

    using FOG;
    using FOG.Project.HystemExtran7.Properties;

    [Guid("2F3F5971-0BBB-4736-B56B-AD31F2095D76")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.DeleteItemsMenue")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class DeleteItemsMenue : FogMenu
    {
        public DeleteItemsMenue()
        {
            AddItem(typeof(DeleteSelectedInletsCommand));
            AddItem(typeof(DeleteSelectedBreaklinesCommand));
            AddItem(typeof(DeleteSelectedControlSectionsCommand));
            AddItem(typeof(DeleteSelectedTerrainSectionsCommand));
        }

        public override string Caption
        {
            get { return Resources.DELETE_2D_SELECTED_ITEMS; }
        }

        /// <summary>
        /// Name is a fixed identifier, while Caption comes from the resources and can vary with the
        /// resource culture.
        /// </summary>
        public override string Name
        {
            get { return "Flooding2D_DeleteItemsMenue"; }
        }
    }
}
