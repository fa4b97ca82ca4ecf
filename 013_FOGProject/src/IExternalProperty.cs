using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// A property whose value is initialized from an object of another group.
    /// </summary>
    public interface IExternalProperty : IObjectProperty
    {
    }
}
