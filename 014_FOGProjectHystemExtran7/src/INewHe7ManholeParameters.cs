using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The interface for instances of the HeNewCreateManholeParameters class.
    /// </summary>
    /// <seealso cref="INewNodeParameters" />
    /// <seealso cref="INewManholeParameters" />
    internal interface INewHe7ManholeParameters : INewManholeParameters
    {
        /// <summary>
        /// Gets or sets the manhole sewer type.
        /// </summary>
        HeSewerType ManholeSewerType { get; set; }
    }
}
