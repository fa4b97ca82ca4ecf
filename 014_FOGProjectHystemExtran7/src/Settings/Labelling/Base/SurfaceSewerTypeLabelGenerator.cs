/*
 * Labels surface layers by two sewer types, combined with code 1 and storm with code 2. It accepts
 * only an ISurfaceSewerSystemLabelingFormat.
 */
using ESRI.ArcGIS.Display;
using Evdania.Extran.Data.DataObjectsEnums;


namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
	public class SurfaceSewerTypeLabelGenerator : SewerTypeDependentLayerLabelingGenerator
	{
		public SurfaceSewerTypeLabelGenerator()
		{
			SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Combined, 1));
			SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Storm, 2));
		}

		public ISurfaceSewerSystemLabelingFormat SurfaceSewerLabelingFormat
		{
			// The cast throws unless the stored format is an ISurfaceSewerSystemLabelingFormat,
			// which InitializeLabelingSettings checks.
			get { return (ISurfaceSewerSystemLabelingFormat) LabelingFormat; }
		}

		#region SewerTypeDependentLayerLabelingGenerator overrides

		public override void InitializeLabelingSettings(ILabelExpression labelingExpression, ILabelingFormat labelingFormat)
		{
			// The check comes before the base call, so an incompatible format is rejected before
			// it reaches the base.
			if (!(labelingFormat is ISurfaceSewerSystemLabelingFormat))
				throw new System.ArgumentException("Labeling format is not compatible with generator", "labelingFormat");

			base.InitializeLabelingSettings(labelingExpression, labelingFormat);
		}

		#endregion
	}
}
