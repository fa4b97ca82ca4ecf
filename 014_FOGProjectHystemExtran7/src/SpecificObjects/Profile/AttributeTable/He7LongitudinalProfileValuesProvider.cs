/*
 * Supplies attribute values for a longitudinal profile. It returns nothing for five pipe-specific
 * parameters when the pipe owns structures, and passes every other request to the base provider.
 * For the pipe dimension parameter, it then reformats the base result according to which field was
 * asked for.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.GraphControls;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable {
  internal sealed class He7LongitudinalProfileValuesProvider : LongitudinalProfileValuesProvider {
    private readonly IDictionary<He7StandardCrossSections, string> m_crossSectionAliases = He7CrossSectionName.CrossSectionAliases;

    public He7LongitudinalProfileValuesProvider(IFogStructure fogStructure) : base(fogStructure) { }

    protected override object GetValueInternal(string paramKey, IConstructObject ownerObject, IFogObject fogObject, string fogFieldName) {
      // Operator precedence makes this read as three cases: not a pipe, or a key outside the five
      // pipe keys, or a pipe with zero structures. Any of them falls through to the base provider.
      // A pipe with at least one structure that is asked for one of the five keys gets null
      // instead.
      if(!(ownerObject is IPipeObject pipe) || paramKey != LongitudinalProfileConstants.PipeDimension && paramKey != LongitudinalProfileConstants.PipeLength && paramKey != LongitudinalProfileConstants.PipeSlope && paramKey != LongitudinalProfileConstants.PipeLevels && paramKey != LongitudinalProfileConstants.PipeRoughness || pipe.Structures.Count <= 0) {
        var result = base.GetValueInternal(paramKey, ownerObject, fogObject, fogFieldName);
        if(paramKey == LongitudinalProfileConstants.PipeDimension && result != null) {
          if(fogFieldName == "CrossSectionType") {
            // The raw type is converted to the enum, falling back to Unspecified. It is replaced
            // by alias text only when the alias table has an entry, otherwise the raw result is
            // returned unchanged.
            var crossSection = FogValuesConverter.ToEnum(result, He7StandardCrossSections.Unspecified);
            if(m_crossSectionAliases.ContainsKey(crossSection)) {
              result = m_crossSectionAliases[crossSection];
            }
          }
          else if(fogFieldName == "Diameter" || fogFieldName == "Width") {
            // The width or diameter is scaled by 1000 and rounded to a whole number, e.g. 0.3
            // becomes 300.
            result = Math.Round(Convert.ToDouble(result) * 1000, 0);
          }
        }
        return result;
      }

      return null;
    }
  }
}
