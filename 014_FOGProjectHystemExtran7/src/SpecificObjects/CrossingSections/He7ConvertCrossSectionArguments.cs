/*
 * Argument types for cross-section conversions: a field-less base type with one shared Empty
 * instance created in the static constructor, and an open-channel subtype carrying the two bank
 * positions.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class He7ConvertCrossSectionArguments
    {
        public static He7ConvertCrossSectionArguments Empty { get; private set; }
        static He7ConvertCrossSectionArguments()
        {
            Empty = new He7ConvertCrossSectionArguments();
        }
    }

    internal class He7ConvertToOpenChannelArguments:He7ConvertCrossSectionArguments
    {
        public double LeftBank { get; set; }

        public double RightBank { get; set; }
    }
}
