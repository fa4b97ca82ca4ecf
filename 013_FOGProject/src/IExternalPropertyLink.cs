/*
 * Identifies a property by its name and its group name.
 */
namespace FOG.Project
{
    public interface IExternalPropertyLink
    {
        string PropertyName { get; }

        string GroupName { get; }
    }
}
