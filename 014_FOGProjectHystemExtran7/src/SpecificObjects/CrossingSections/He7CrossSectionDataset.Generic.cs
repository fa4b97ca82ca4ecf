/*
 * Typed layer over the cross-section dataset base. The untyped conversion hook, which receives any
 * cross section, casts the source to this dataset's section type T. It then forwards the call to a
 * typed overload that concrete datasets implement.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal abstract class He7CrossSectionDataset<T> : He7CrossSectionDataset
        where T : IHe7CrossSection
    {
        protected abstract void ConvertCrossSectionSpecificData(T sourceCrossSection,
            IHe7CrossSection targetCrossSection, He7ConvertCrossSectionArguments arguments);

        protected He7CrossSectionDataset(IFogStructure structure,
            He7CrossSectionWorkspace workspace) : base(structure, workspace)
        {
        }

        protected override void ConvertCrossSectionSpecificData(IHe7CrossSection sourceCrossSection,
            IHe7CrossSection targetCrossSection, He7ConvertCrossSectionArguments arguments)
        {
            // The cast throws InvalidCastException when the source is not a T, so only sections of
            // this dataset's own kind can be converted from here.
            ConvertCrossSectionSpecificData((T) sourceCrossSection, targetCrossSection, arguments);
        }
    }
}
