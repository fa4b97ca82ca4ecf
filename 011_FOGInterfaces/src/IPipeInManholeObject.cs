namespace FOG.Interfaces
{
    /// <summary>
    /// This component encapsulates a pipe object connected to a manhole object.
    /// </summary>
    public interface IPipeInManholeObject
    {
        /// <summary>
        /// A pipe joined to a manhole, recorded by pipe id and the angle at which it meets the
        /// manhole.
        /// </summary>
        IManholeObject ParentManhole { get; }

        string PipeId { get; }

        double PipeAngle { get; }
    }
}
