using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components
{
    /// <summary>
    /// The sites that stand for one input line in the diagram, segment by segment.
    /// </summary>
    public class ThiessenLineApproximationGeometries
    {
        private readonly List<List<FortuneVector>> m_segmentRepresentations = new List<List<FortuneVector>>();

        public ThiessenLineApproximationGeometries(int oid)
        {
            Oid = oid;
        }

        public int Oid { get; }

        public void AddSegmentRepresentation(List<FortuneVector> sites)
        {
            m_segmentRepresentations.Add(sites);
        }

        /// <summary>
        /// The sites of each segment, the segments in the order of the line.
        /// </summary>
        public IEnumerable<List<FortuneVector>> GetSegmentRepresentationsFromStartToEnd()
        {
            return m_segmentRepresentations;
        }

        public IEnumerable<FortuneVector> AllSites
        {
            get { return m_segmentRepresentations.SelectMany(s => s); }
        }
    }
}
