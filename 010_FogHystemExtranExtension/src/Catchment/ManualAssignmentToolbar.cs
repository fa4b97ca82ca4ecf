/*
 * A toolbar grouping the source-type combobox with the assign, unassign and reassign tools. Its
 * internal name is CatchmentToolbar, and its caption comes from a localized resource.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Base;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
	[ComVisible(true)]
	[Guid("73496726-207D-4DE5-BC03-8DA5993781DC")]
	[ProgId("Fog.HystemExtran.Extension.Catchment.ManualAssignmentToolbar")]
	[ClassInterface(ClassInterfaceType.None)]
    public sealed class ManualAssignmentToolbar: FogApplicationToolbar
	{
		#region Constructors

		public ManualAssignmentToolbar()
		{
			// Items are added in the order they appear on the toolbar.
			AddItem(typeof(ManualAssignmentCombobox));
			AddItem(typeof(ManualAssignmentTool));
			AddItem(typeof(UnassignManuallyTool));
			AddItem(typeof(ReassignManuallyTool));
		}
		#endregion Constructors

		public override string Name
		{
			get { return "CatchmentToolbar"; }
		}
		public override string Caption
		{
            get { return MakeFullToolbarCaption(Fog.HystemExtran.Extension.Properties.Resources.MANUAL_ASSIGNMENT_TOOLBAR); }
		}
	}
}
