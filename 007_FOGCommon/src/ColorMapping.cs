using ESRI.ArcGIS.Display;
using System.Collections.Generic;

namespace FOG.Common
{
    /// <summary>
    /// A relation between a whole break and its corresponding color
    /// </summary>
    public struct ClassBreakColorRelation
    {
        /// <summary>
        /// Breaking value ranging from the classBreakColorMapping's minimum break (exclusive)
        /// to this element's upper break (inclusive)
        /// </summary>
        public double ClassBreak { get; set; }

        /// <summary>
        /// Color an area takes when it is satisfying the condition 
        /// classBreakColorMapping_min_break &lt;= area.dreyecksfehler &lt; ClassBreak
        /// </summary>
        public IColor Color { get; set; }
    }

    /// <summary>
    /// Represents an equivalence between a list of ClassBreakColorRelations and their smallest possible break
    /// </summary>
    public class ClassBreakColorMapping
    {
        /// <summary>
        /// Double.MinValue if nothing has been specified for a feature layer 
        /// otherwise a value between Double.MinValue and the minimum break that has been defined for a feature layer
        /// </summary>
        public double MinimumBreak { get; set; }

        /// <summary>
        /// List of relations; A relation is represented by a pair of (C1, C2) with C1 being ClassBreak instance and
        /// C2 being a color instance.
        /// </summary>
        public List<ClassBreakColorRelation> Relation { get; set; }

        /// <summary>
        /// An empty relation list means no classes are drawn: AssignDefinedClassBreaksToLayer sets
        /// BreakCount to the list's Count, so zero entries give a renderer with no breaks.
        /// </summary>
        public ClassBreakColorMapping()
        {
            // Starts empty so callers can Add right away; Relation[0] holds the lowest class and
            // the list is read in order, so entries must rise by ClassBreak.
            Relation = new List<ClassBreakColorRelation>();
        }
    }
}
