using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{

	internal sealed class He7XyCrossSectionFormat : He7CrossSectionDataFormat
	{
		private const string X_COLUMN = "X";
		private const string Y_COLUMN = "Y";

		public He7XyCrossSectionFormat(string caption)
			: base(CrossSectionFormat.XY, caption)
		{
			var xColumn = new FogSpecialObjectTableDoubleColumn(X_COLUMN, Resources.CROSS_SECTION_COLUMN_X);
			xColumn.Units = Resources.UNIT_M;
			AddColumn(xColumn);

			var yColumn = new FogSpecialObjectTableDoubleColumn(Y_COLUMN, Resources.CROSS_SECTION_COLUMN_Y);
			yColumn.Units = Resources.UNIT_M;
			AddColumn(yColumn);
		}

		public override double GetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == X_COLUMN)
				return crossSection.TableValues[index].X;
			else if (column.Name == Y_COLUMN)
				return crossSection.TableValues[index].Y;

			throw new System.InvalidOperationException("Unknown column data were requiested");
		}

		public override void SetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column, double value)
		{
			value = crossSection.ConvertToValidValue(value);

			if (column.Name == X_COLUMN)
				crossSection.TableValues[index].X = value;
			else if (column.Name == Y_COLUMN)
				crossSection.TableValues[index].Y = value;
			else
			{
				throw new System.InvalidOperationException("Unknown column data were requiested");
			}
		}

		#region protected methods

		protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
		{
			var parseRules = new ParseRulesForExternalPaste<IFogCrossSectionTablePoint>();

			return parseRules
				.ConstructDoubleValue(0, (point, value) => { point.X = value; }, true)
				.ConstructDoubleValue(1, (point, value) => { point.Y = value; }, true);
		}

		#endregion
	}
}
