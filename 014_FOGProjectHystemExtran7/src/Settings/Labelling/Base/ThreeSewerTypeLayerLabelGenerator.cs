/*
 * Labels layers by three sewer types: combined with code 1, storm with code 2 and sanitary with
 * code 3. InitializeLabelingSettings accepts only an IThreeSewerSystemLabelingFormat.
 */
using ESRI.ArcGIS.Display;
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    public class ThreeSewerTypeLayerLabelGenerator : SewerTypeDependentLayerLabelingGenerator
    {
        public ThreeSewerTypeLayerLabelGenerator()
        {
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Combined, 1));
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Storm, 2));
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Sanitary, 3));
        }

        public IThreeSewerSystemLabelingFormat ThreeSewerLabelingFormat
        {
            // The cast throws unless the stored format is an IThreeSewerSystemLabelingFormat.
            get { return (IThreeSewerSystemLabelingFormat) LabelingFormat; }
        }

        public override void InitializeLabelingSettings(ILabelExpression labelingExpression, ILabelingFormat labelingFormat)
        {
            // A format of another type raises ArgumentException naming labelingFormat before the
            // base stores anything.
            if (!(labelingFormat is IThreeSewerSystemLabelingFormat))
                throw new System.ArgumentException("Labeling format is not compatible with generator", "labelingFormat");

            base.InitializeLabelingSettings(labelingExpression, labelingFormat);
        }
    }
}
