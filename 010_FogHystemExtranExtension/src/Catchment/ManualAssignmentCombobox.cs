/*
 * A toolbar combobox that chooses which kind of source the manual assignment tools work on. On
 * creation it fills the dropdown with the display texts of m_assignmentSourceTypes in list order.
 * On a change, it writes the matching enum value into the catchment engine's
 * CurrentManualAssignmentSourceType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
	[ComVisible(true)]
    [Guid("6F8F40F6-5E55-49FC-80D0-8FABA09F3BF4")]
	[ProgId("Fog.HystemExtran.Extension.Catchment.ManualAssignmentCombobox")]
	[ClassInterface(ClassInterfaceType.None)]
    public sealed class ManualAssignmentCombobox : FogMxCombobox
	{
		#region Constructors
		public ManualAssignmentCombobox()
		{
			ResetCaptionMessageTooltip();
			CommandName = "Fog_HystemExtran_Extension_Catchment_ManualAssignmentCombobox";
		}
		#endregion Constructors
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] {
				Fog.HystemExtran.Extension.Properties.Resources.MANUAL_ASSIGNMENT_COMBOBOX });

		}

		/// <summary>
		/// The order of this list is the order of the dropdown items, and a selection maps back to
		/// its entry by index, so items must be added, removed or reordered only here. For example,
		/// picking the third item (index 2) sets SiteArea.
		/// </summary>
		private readonly List<AssignmentSourceTypeItem> m_assignmentSourceTypes = new List<AssignmentSourceTypeItem>
		{
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.Catchment, Display = FOG.Common.Properties.Resources.LAYER_NAME_CATCHMENT},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.SanitaryCatchment, Display = FOG.Common.Properties.Resources.LAYER_NAME_SANITARY_CATCHMENT},
            new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.SiteArea, Display = Fog.HystemExtran.Extension.Properties.Resources.SITE_AREAS},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.PointSource, Display = FOG.Common.Properties.Resources.LAYER_NAME_POINT_SOURCE},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.ExternalArea, Display = FOG.Common.Properties.Resources.LAYER_NAME_EXTERNAL_AREA},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.Inlet, Display = FOG.Common.Properties.Resources.LAYER_NAME_INLET},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.StormwaterTreatment, Display = FOG.Common.Properties.Resources.LAYER_NAME_RAINWATER_TREATMENT},			
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.ReassignedToPipe, Display = FOG.Common.Properties.Resources.REASSIGN_SOURCES_AT_PIPES},
			new AssignmentSourceTypeItem {Value = ManualAssignmentSourceType.ReassignedToManhole, Display = FOG.Common.Properties.Resources.REASSIGN_SOURCES_AT_MANHOLES},			
		};

		protected override void OnCreated()
		{
			base.OnCreated();
			// The fixed width is applied before AutoAdjustControl runs.
			m_combobox.Width = 170;
			foreach(AssignmentSourceTypeItem item in m_assignmentSourceTypes)
			{
				m_combobox.Items.Add(item.Display);
			}
			m_combobox.EndUpdate();
			m_combobox.AutoAdjustControl(true, true, true);
		}

		protected override void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Null-conditional access lets a change made with no open project, structure or
			// catchment pass without setting anything, and the base handler still runs afterwards.
			if (CurrentProject?.Structure?.Catchment != null)
			{
				((IHe7CatchmentEngine)CurrentProject.Structure.Catchment).CurrentManualAssignmentSourceType = m_assignmentSourceTypes[m_combobox.SelectedIndex].Value;
			}

			base.OnSelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Pairs an enum value with its localized display text. Only the text goes into the
		/// combobox.
		/// </summary>
		private class AssignmentSourceTypeItem
		{
			public ManualAssignmentSourceType Value { get; set; }
			public string Display { get; set; }
		}
	}
}
