namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The interface for instances of the HeNewCreatePipeParameters class.
    /// </summary>
    /// <seealso cref="FOG.Project.HystemExtran7.INewPipeParameters" />
    internal interface INewHe7PipeParameters : INewPipeParameters
    {
        /// <summary>
        /// Gets or sets a value indicating whether [create connection points].
        /// </summary>
        bool CreateConnectionPoints { get; set; }
    }
}
