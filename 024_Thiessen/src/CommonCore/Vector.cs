 
namespace Thiessen.CommonCore
{
    /// <summary>
    /// A support class that is derived from Vector but has more properties, such as Left and Right edge.
    /// </summary>
    public class Vector<T> : Vector where T : class
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector<T>"/> class.
        /// </summary>
        public Vector()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector<T>"/> class.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public Vector(double x, double y)
            :
            base(x, y)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector<T>"/> class.
        /// </summary>
        /// <param name="vector">The vector.</param>
        public Vector(Vector vector)
            : base(vector)
        {
        }

        #endregion

        #region Public Properties
      
        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>The left.</value>
        public T Left { get; set; }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>The right.</value>
        public T Right { get; set; }

        #endregion

    }
}
