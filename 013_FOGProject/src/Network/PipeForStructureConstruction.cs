using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network
{
    public class PipeForStructureConstruction
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the middle point.
        /// </summary>
        /// <value>The middle point.</value>
        public IPoint MiddlePoint { get; set; }

        #region Object overrides
        /// <summary>
        /// A null and an empty ID both hash to 0; this stays consistent with Equals, which compares
        /// only ID.
        /// </summary>
        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(ID))
            {
                return ID.GetHashCode();
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is PipeForStructureConstruction))
            {
                return false;
            }

            var other = (PipeForStructureConstruction) obj;
            // Two instances with the same ID are equal regardless of MiddlePoint, so a set keeps
            // one pipe per ID.
            return ID == other.ID;
        } 
        #endregion
    }
}
