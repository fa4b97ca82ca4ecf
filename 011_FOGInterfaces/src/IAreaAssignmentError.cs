/*
 * One area assignment problem: the feature's id and a text for the user.
 */
namespace FOG.Interfaces
{
    public interface IAreaAssignmentError
    {
        string FeatureId { get; }

        string ErrorText { get; }
    }
}
