/*
 * Builds the pipe dimension cell of the profile table from four fields and drops the ones that add
 * nothing. The base row fetches the values in the order of the constructor's field list. The
 * filter then keeps the type, the custom section id only for non-standard sections, the width only
 * when it differs from the diameter or the section is trapezoidal, and the diameter when present.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Results.ProfileTable;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  internal class He7ProfilePipeDimentionRowInfo : ProfilePipeRowInfo {
    public He7ProfilePipeDimentionRowInfo(string name, string caption, string units) : base(name, caption, units, new[] {
      "CrossSectionType",
      "SpecialCrossSectionId",
      "Width",
      "Diameter"
    }) {
      Separator = " ";
    }

    protected override object[] GetValues(IConstructObject ownerObject, ILongitudinalProfileValuesProvider valuesProvider) {
      var values = base.GetValues(ownerObject, valuesProvider);
      return EnumerateVisualizableValues(values, ownerObject, valuesProvider).ToArray();
    }

    private IEnumerable<object> EnumerateVisualizableValues(object[] values, IConstructObject ownerObject, ILongitudinalProfileValuesProvider valuesProvider) {
      // The filter reads values 0 to 3 by position in the constructor's field list, so the lengths
      // must match. Because ToArray in GetValues enumerates the iterator at once, this exception
      // is raised from that call.
      if(values.Length != FieldNames.Length) {
        throw new System.InvalidOperationException("Values provider returned invalid result - expected another size of the results");
      }

      // Whether the section is standard or trapezoidal is judged from the raw type value, not from
      // values[0], which the provider may already have replaced by alias text.
      var crossSectionTypeValue = GetUnformattedValue(ownerObject, valuesProvider, "CrossSectionType");
      var crossSection = new He7CrossSectionName { SectionTypeAsObject = crossSectionTypeValue, CustomSectionId = values[1] as string };
      yield return values[0];
      if(!crossSection.IsCrossSectionStandard) {
        yield return crossSection.CustomSectionId;
      }
      // Example: width 300 and diameter 300 on a non-trapezoid section yield only the diameter; a
      // trapezoid with the same numbers keeps both.
      if(values[2] != null && (crossSection.IsTrapezoid || !values[2].Equals(values[3]))) {
        yield return values[2];
      }
      if(values[3] != null) {
        yield return values[3];
      }
    }
  }
}
