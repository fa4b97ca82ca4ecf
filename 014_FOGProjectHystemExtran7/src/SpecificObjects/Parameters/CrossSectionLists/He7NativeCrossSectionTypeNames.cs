/*
 * Pairs three native cross-section types with their localized display names, for lookup in either
 * direction between a name and a type.
 */
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal class He7NativeCrossSectionTypeNames : 
        NamedItemEquivalencyCollection<He7NativeCrossSectionType>
    {
        public He7NativeCrossSectionTypeNames() :
            base(new[]
                     {
                         new NamedItem<He7NativeCrossSectionType>(Resources.NATIVE_CROSS_SECTION_TYPE_CIRCLE, He7NativeCrossSectionType.Circle),
                         new NamedItem<He7NativeCrossSectionType>(Resources.NATIVE_CROSS_SECTION_TYPE_EGG_WH_23, He7NativeCrossSectionType.Egg_WH_23),
                         new NamedItem<He7NativeCrossSectionType>(Resources.NATIVE_CROSS_SECTION_TYPE_HORSESHOE_DIN_WH_215, He7NativeCrossSectionType.HorseShoeDin_WH_215)
                     })
        {
        }
    }
}
