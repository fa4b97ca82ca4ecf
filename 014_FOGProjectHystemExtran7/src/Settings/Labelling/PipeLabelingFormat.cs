/*
 * Clone builds a new PipeLabelingFormat and assigns this one's settings, so the copy keeps its
 * type.
 */
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.Settings.Labelling
{
	internal class PipeLabelingFormat : ThreeSewerSystemLabelingFormat, IPipeLabelingFormat
	{
		public override IFogClone Clone()
		{
			var newFormat = new PipeLabelingFormat();
			newFormat.Assign(this);
			return newFormat;
		}
	}
}
