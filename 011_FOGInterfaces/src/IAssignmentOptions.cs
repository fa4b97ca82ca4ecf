/*
 * Settings one assignment run reads: its mode, two filters on the target manholes, and a distance.
 */
namespace FOG.Interfaces {
    public interface IAssignmentOptions
    {
        AssignmentMode AssignmentMode { get; set; }

        bool ApplyOnlyOnManholesWithoutStructure { get; set; }

        bool ApplyOnlyWhereManholeInvertHigherThanPipeInvert { get; set; }

        double Distance { get; set; }
    }
}
