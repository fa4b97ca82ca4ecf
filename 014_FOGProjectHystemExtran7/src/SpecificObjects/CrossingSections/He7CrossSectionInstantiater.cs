/*
 * Builds the concrete cross-section for a class type: a special section or an open channel, each
 * constructed from the row buffer and element.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class He7CrossSectionInstantiater
    {
        public static He7CrossSection InstantiateCrossSection(IRowBuffer esriRow, IFogElement element,
                                                              CrossSectionClassType typeCode)
        {
            if (typeCode == CrossSectionClassType.None)
            {
                // The None type is rejected with an ArgumentException.
                throw new ArgumentException("Only can instantiate special sections and open channels");
            }

            if (typeCode == CrossSectionClassType.Special)
            {
                return new He7SpecialCrossSection(esriRow, element);
            }

            if (typeCode == CrossSectionClassType.OpenWaterChannel)
            {
                return new He7OpenChannel(esriRow, element);
            }

            // Any other type value returns null, so callers must check the result.
            return null;
        }
    }
}
