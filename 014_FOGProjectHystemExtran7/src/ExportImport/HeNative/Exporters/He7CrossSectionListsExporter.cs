/*
 * Exports cross-section list rows. Each row is wrapped in a list object built from the row and
 * this element's structure, and the heights found for egg, circle and horseshoe shapes go into
 * three separate integer diameter lists on the entity.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists;

using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal class He7CrossSectionListsExporter : He7IndependentElementExporter<ProfilListeDO>
	{
		#region Constructors

		public He7CrossSectionListsExporter(IFogProject project) : base(project)
		{
			// This must be set before Assign runs, because CreateCrossSectionList passes
			// ExportedElement to the list object.
			ExportedElement = Structure["CrossSectionLists"];
		}

		#endregion

		#region Methods

		protected override void Assign(ProfilListeDO entity, IRowBuffer row)
		{
			var crossSectionShapes = CreateCrossSectionList(row);

			// Each selection is copied into a fresh List<int>, so the entity holds its own list
			// per shape type.
			entity.DurchmesserEi = new List<int>(crossSectionShapes.SelectHeights(He7NativeCrossSectionType.Egg));
			entity.DurchmesserKreis = new List<int>(crossSectionShapes.SelectHeights(He7NativeCrossSectionType.Circle));
			entity.DurchmesserMaul = new List<int>(crossSectionShapes.SelectHeights(He7NativeCrossSectionType.Horseshoe));
		}

		private He7CrossSectionList CreateCrossSectionList(IRowBuffer row)
		{
			return new He7CrossSectionList(row, ExportedElement);
		}

		#endregion
	}
}
