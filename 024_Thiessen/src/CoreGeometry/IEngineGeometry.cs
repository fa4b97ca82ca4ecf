namespace Thiessen.CoreGeometry
{
    /// <summary>
    /// A geometry of the geometry engine that the Thiessen construction works on.
    /// </summary>
    public interface IEngineGeometry
    {
        /// <summary>
        /// Gets the bounding rectangle of the shape.
        /// </summary>
        EngineExtent ShapeExtent { get; }

        /// <summary>
        /// Creates an independent copy of the shape.
        /// </summary>
        T CreateClone<T>() where T : class, IEngineGeometry;
    }
}
