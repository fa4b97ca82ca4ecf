using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// A property that takes its value from nowhere.
    /// </summary>
    public interface INoValueSource : IPropertyValueSource
    {
    }
}
