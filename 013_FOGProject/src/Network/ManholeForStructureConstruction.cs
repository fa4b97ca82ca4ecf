using System;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network
{
    /// <summary>
    /// Struct used to store informations about manholes that will be used in structure construction.
    /// </summary>
    public class ManholeForStructureConstruction
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        /// <value>The point.</value>
        public IPoint Point { get; set; }

        #region Object overrides

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Hash depends only on ID, which matches Equals; null and empty IDs both hash to 0.
            return !string.IsNullOrEmpty(ID) ? ID.GetHashCode() : 0;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Identity is by ID alone; Point is ignored, so two entries at different points with
            // the same ID are equal.
            if (obj == null || !(obj is ManholeForStructureConstruction))
            {
                return false;
            }
            var comparable = (ManholeForStructureConstruction)obj;
            return ID == comparable.ID;
        }

        #endregion
    }
}
