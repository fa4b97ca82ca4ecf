/*
 * Prepares HystemExtran 7 dataset row updates. It binds a cross-section calculator to the project
 * and classifies each link element as a pipe structure type by its internal name.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.Objects
{
	internal class He7DatasetRowsUpdater : HeCoreDatasetRowsUpdater
	{
		public override void Initialize(IFogProject project)
		{
			base.Initialize(project);
			m_areaCalculator = new He7CrossSectionCalculator(project);
		}

		/// <summary>
		/// Compares the name against five element names; any other element, pipes included, falls
		/// back to Conduit.
		/// </summary>
		public override HePipeStructureType GetStructureTypeForElement(IFogElement element)
		{
			if (element.InternalName == He7StructureConstants.Orifices.ELEMENT_NAME)
			{
				return HePipeStructureType.Orifice;
			}

			if (element.InternalName == StructureConstants.Pumps.ELEMENT_NAME)
			{
				return HePipeStructureType.Pump;
			}

			if (element.InternalName == He7StructureConstants.Valves.ELEMENT_NAME)
			{
				return HePipeStructureType.Valve;
			}

			if (element.InternalName == He7StructureConstants.Throttles.ELEMENT_NAME)
			{
				return HePipeStructureType.Throttle;
			}

			if (element.InternalName == He7StructureConstants.Weirs.ELEMENT_NAME)
			{
				return HePipeStructureType.Weir;
			}

			// Default is Conduit
			return HePipeStructureType.Conduit;
		}
	}
}
