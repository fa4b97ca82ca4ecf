/*
 * Changes the duplicate local-ID check in two ways. Measured and aggregation classes and the
 * ReportDiagrams and ReportCurves elements are left out, and the result layer is drawn by
 * HeNotUniqueIdErrorLayerCreator.
 */
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Project.Validation.Layers;

namespace FOG.Project.HystemExtran7.Validation.UniqueId
{
	class HeNotUniqueLocalIdValidator : FogNotUniqueLocalIdValidator
	{
		public HeNotUniqueLocalIdValidator(IFogStructure structure)
			: base(structure)
		{

		}

		public ApplicationContext Context { get; set; }

		/// <summary>
		/// Returns true for the element kinds and names that are left out of the duplicate check.
		/// </summary>
		protected override bool IsUnsupportedElement(IFogElement element)
		{

			return element.ClassType == ObjectClassType.Measured ||
				element.ClassType == ObjectClassType.Aggregation ||
                element.InternalName == "ReportDiagrams" ||
				element.InternalName == "ReportCurves";
		}

		/// <summary>
		/// Passes the inherited Structure and the duplicate data on to the layer creator.
		/// </summary>
		protected override void CreateLayers(IGeoFeatureLayer featureLayer, IFogModelDuplicatedIds duplicatedIds)
		{
			var creator = new HeNotUniqueIdErrorLayerCreator(Structure);
			creator.CreateLayers(featureLayer, duplicatedIds);
		}
	}
}
