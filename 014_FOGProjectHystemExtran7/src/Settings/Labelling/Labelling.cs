using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Settings.Labelling;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Settings.Labelling
{
#if VERSION7

	public class He7CrossSectionFieldEntryGenerator : LabellingEntryGenerator
	{
		public He7CrossSectionFieldEntryGenerator(string caption, string crossSectionTypeFieldName, string crossSectionIdFieldName)
			: base(caption)
		{
			CrossSectionTypeFieldName = crossSectionTypeFieldName;
			CrossSectionIdFieldName = crossSectionIdFieldName;
		}

		public string CrossSectionTypeFieldName { get; set; }

		public string CrossSectionIdFieldName { get; set; }

		public override bool IsImmutableValue
		{
			get { return true; }
		}

		public override ILabelExpression MakeExpression()
		{
			return new He7CrossSectionLabelExpression(CrossSectionTypeFieldName, CrossSectionIdFieldName, string.Format("<{0}>", Caption));
		}
	}

	internal class He7CrossSectionSizeEntryGenerator : LabellingEntryGenerator
	{
		public He7CrossSectionSizeEntryGenerator(string caption, string heightFieldName, string widthFieldName, string crossSectionFieldName)
			: base(caption)
		{
			HeightFieldName = heightFieldName;
			WidthFieldName = widthFieldName;
			CrossSectionFieldName = crossSectionFieldName;
		}

		public string HeightFieldName { get; set; }

		public string WidthFieldName { get; set; }

		public string CrossSectionFieldName { get; set; }

		public override bool IsImmutableValue
		{
			get { return true; }
		}

		public override ILabelExpression MakeExpression()
		{
			return new He7CrossSectionSizeLabelExpression(HeightFieldName, WidthFieldName, string.Format("<{0}>", Caption))
			{
				InternalCrossSectionTypeFieldName = CrossSectionFieldName
			};
		}
	}

	internal class He7PipeLabellingSettingsContentControl : FOGHystemExtranPipeLabellingSettingsContentControl
	{
		public He7PipeLabellingSettingsContentControl(ESRI.ArcGIS.Carto.ILayerFields pipeLayerFields, ILabelExpression labelExpression)
			: base(pipeLayerFields, labelExpression)
		{ }

		protected override IList<ILabellingEntryGenerator> CollectGenerators()
		{
			IList<ILabellingEntryGenerator> entryGenerators = new List<ILabellingEntryGenerator>();

			entryGenerators.Add(new PresetFieldEntryGenerator(Resources.LABEL_FIELD_PIPE_NAME_ALIAS, StructureConstants.Pipes.PIPE_ID));
			entryGenerators.Add(new NumericFieldWithUnitsEntryGenerator(Resources.LABEL_FIELD_PIPE_LENGTH_ALIAS, StructureConstants.Pipes.LENGTH)
			{
				Precision = 2,
				Units = Common.Properties.Resources.UNIT_M,
				CustomVariableName = "dPipeLength"
			});
			entryGenerators.Add(new He7CrossSectionFieldEntryGenerator(Resources.LABEL_FIELD_PIPE_CROSS_SECTION_TYPE_ALIAS,
				He7StructureConstants.Pipes.CROSS_SECTION_TYPE,
				He7StructureConstants.Pipes.SPECIAL_CROSS_SECTION_ID));
			entryGenerators.Add(new He7CrossSectionSizeEntryGenerator(Resources.LABEL_FIELD_PIPE_CROSS_SECTION_SIZE_ALIAS, 
				StructureConstants.Pipes.DIAMETER, He7StructureConstants.Pipes.WIDTH, He7StructureConstants.Pipes.CROSS_SECTION_TYPE));
			entryGenerators.Add(new NumericFieldWithUnitsEntryGenerator(Resources.LABEL_FIELD_PIPE_SLOPE_ALIAS, StructureConstants.Pipes.SLOPE)
			{
				Precision = 1,
				Units = Common.Properties.Resources.UNIT_PERCENT,
				CustomVariableName = "dSlope"
			});
			entryGenerators.Add(new LabelExpressionConstructorControl.FreeTextEntryGenerator(Resources.LABEL_FREE_TEXT, this));
			entryGenerators.Add(new LabelExpressionConstructorControl.AttributeFieldEntryGenerator(Resources.LABEL_PIPE_ATTRIBUTE, this));

			return entryGenerators;
		}
	}
#endif
}
