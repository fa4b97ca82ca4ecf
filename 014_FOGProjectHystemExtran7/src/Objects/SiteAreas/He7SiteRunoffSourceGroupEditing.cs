/*
 * Before a group of site runoff sources is saved, newly set independent assignment flags are
 * cleared for objects outside every catchment. Assignments are also reset for changed,
 * intersecting objects without the flag whose assignment changed. Both steps share an intersection
 * detector, which is built first from the changed objects.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	/// <summary>
	/// Group editing special to those runoff source groups that are to be assigned to a catchment either implicitly (manholes) or by hand,
	/// regardless of overlapping with catchments (subcatchments).
	/// </summary>
	abstract class He7SiteRunoffSourceGroupEditing : He7RunoffSourceGroupEditing
	{
		private He7RunoffSourceIntersectionDetectorForGroupEditing m_catchmentIntersectionDetector;

		/// <summary>
		/// Gets name of the field that designates those features that should be assigned to catchments by hand.
		/// </summary>
		protected abstract string IndependentAssignmentFieldInternalName { get; }

		public override void DoGroupPreSavingActions(IFogElementGroupEditing groupDescription)
		{
			InitializeCatchmentIntersectionDetecting(groupDescription);
			RemoveChangedIndependentAssignmentStatusForAreasOutsideCatchment(groupDescription);
			RemoveIllegallyAssignedConnections(groupDescription);
			// Assignments are collected before base.DoGroupPreSavingActions runs and applied to
			// the connections afterwards, but only when there are any.
			IList<IHe7RunoffAreaAssignment> assignments = CollectExistingAssignments(groupDescription).ToList();

			base.DoGroupPreSavingActions(groupDescription);

			if (assignments.Count > 0)
			{
				UpdateConnections(assignments);
			}
		}

		private void RemoveChangedIndependentAssignmentStatusForAreasOutsideCatchment(IFogElementGroupEditing groupDescription)
		{
			IFogElement runoffSourceElement = groupDescription.Element;
			int indepAssignmentFieldEsriIndex = runoffSourceElement.Fields.FindESRIIndex(IndependentAssignmentFieldInternalName);

			foreach (IFogGroupEditedObject groupEditedObject in groupDescription.Objects)
			{
				var newIsIndepAssigned = groupEditedObject.Values[indepAssignmentFieldEsriIndex].ToBoolean();
				// Only a flag switched from off to on during this edit is considered; the Changed
				// test also ensures the detector has an entry for this OID.
				if (groupEditedObject.Changed && newIsIndepAssigned && !groupEditedObject.StoredValues[indepAssignmentFieldEsriIndex].ToBoolean())
				{
					if (!m_catchmentIntersectionDetector.IsIntersecting(groupEditedObject))
					{
						// An object that overlaps no catchment cannot keep the new flag, so it is
						// set back to 0, which reads as false.
						groupEditedObject.Values[indepAssignmentFieldEsriIndex] = 0;
					}
				}
			}
		}

		private void InitializeCatchmentIntersectionDetecting(IFogElementGroupEditing groupDescription)
		{
			m_catchmentIntersectionDetector = new He7RunoffSourceIntersectionDetectorForGroupEditing() { CatchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME] };
			m_catchmentIntersectionDetector.Initialize(groupDescription);
		}

		private void RemoveIllegallyAssignedConnections(IFogElementGroupEditing groupDescription)
		{
			var groupDataset = ((IHe7RunoffObjectGroup)groupDescription.Element.FOGObjectGroup).GroupRunoffObjectDataset;
			IFogElement runoffSourceElement = groupDescription.Element;
			int indepAssignmentFieldEsriIndex = runoffSourceElement.Fields.FindESRIIndex(IndependentAssignmentFieldInternalName);

			foreach (IFogGroupEditedObject groupEditedObject in groupDescription.Objects)
			{
				var newIsIndepAssigned = groupEditedObject.Values[indepAssignmentFieldEsriIndex].ToBoolean();
				// Objects without the flag that overlap a catchment and whose assignment changed
				// in the dataset have that change reset; Changed is tested first so that
				// IsIntersecting finds an entry.
				if (groupEditedObject.Changed && !newIsIndepAssigned && m_catchmentIntersectionDetector.IsIntersecting(groupEditedObject)
					&& groupDataset.IsAssignmentChanged(groupEditedObject))
				{
					groupDataset.ResetAssignment(groupEditedObject);
				}
			}
		}
	}
}
