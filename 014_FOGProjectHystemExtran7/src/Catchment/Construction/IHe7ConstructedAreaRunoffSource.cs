using FOG.Project.HystemExtran7.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <summary>
    /// Exposes interface to an object that has write permission to Assignment property.
    /// </summary>
    internal interface IHe7ConstructedAreaRunoffSource : IHeConstructedAreaRunoffSource
    {
        /// <summary>
        /// Gets a writeable reference to the object's assignment.
        /// </summary>
        new IHe7SimplifiedRunoffAreaAssignment Assignment { get; set; }
    }
}
