/*
 * A single check that flags a height value as invalid.
 */
namespace FOG.Project.Network.Assign
{
    public interface IHeightValidator
    {
        bool IsHeightInvalid(double height);
    }
}
