/*
 * Short-backed type codes, with zero as unknown and XY and HW matching CrossSectionFormat.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7OriginalCrossSectionType : short
    {
        Unknown = 0,
        XY = 1,
        HW = 2
    }
}
