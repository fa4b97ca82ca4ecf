/*
 * Table layout for cross sections given as height and width pairs. It declares an H column and a W
 * column, both in metres. W maps to a table point's X and H maps to its Y, and any other column
 * name throws InvalidOperationException on both reads and writes.
 */
using System;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
  internal sealed class He7HwCrossSectionFormat : He7CrossSectionDataFormat
  {
    private const string H_COLUMN = "H";
    private const string W_COLUMN = "W";

    public He7HwCrossSectionFormat(string caption) : base(CrossSectionFormat.HW, caption)
    {
      AddColumn(new FogSpecialObjectTableDoubleColumn(H_COLUMN, Resources.CROSS_SECTION_COLUMN_H) { Units = Resources.UNIT_M });
      AddColumn(new FogSpecialObjectTableDoubleColumn(W_COLUMN, Resources.CROSS_SECTION_COLUMN_W) { Units = Resources.UNIT_M });
    }

    public override double GetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column)
    {
      if (column.Name == W_COLUMN)
        return crossSection.TableValues[index].X;
      
      if (column.Name == H_COLUMN)
        return crossSection.TableValues[index].Y;

      throw new InvalidOperationException("Unknown column data were requiested");
    }

    public override void SetDoubleValue(IHe7CrossSection crossSection, int index, IFogSpecialObjectTableColumn column, double value)
    {
      // The value passes through the cross section's ConvertToValidValue before it is stored, so
      // the stored number can differ from the one entered.
      value = crossSection.ConvertToValidValue(value);

      if (column.Name == W_COLUMN)
        crossSection.TableValues[index].X = value;
      else if (column.Name == H_COLUMN)
        crossSection.TableValues[index].Y = value;
      else
        throw new InvalidOperationException("Unknown column data were requiested");
    }

    protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
    {
      // A pasted row's first cell goes to Y (height) and its second to X (width), which matches
      // the H-then-W column order; for example, "1.2 3.4" sets Y to 1.2 and X to 3.4.
      return new ParseRulesForExternalPaste<IFogCrossSectionTablePoint>()
              .ConstructDoubleValue(0, (point, value) => point.Y = value, true)
              .ConstructDoubleValue(1, (point, value) => point.X = value, true);
    }
  }
}
