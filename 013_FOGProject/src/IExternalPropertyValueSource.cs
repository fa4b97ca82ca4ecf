using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// The value of a property comes from a property of an object of another group.
    /// </summary>
    public interface IExternalPropertyValueSource : IPropertyValueSource
    {
        string GroupName { get; }

        string PropertyName { get; }
    }
}
