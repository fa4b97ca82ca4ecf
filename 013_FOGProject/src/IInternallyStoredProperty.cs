using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// A property whose value is stored in a field of the object's own row.
    /// </summary>
    public interface IInternallyStoredProperty : IObjectProperty
    {
    }
}
