/*
 * Indexes items on a square grid by their envelopes and returns those whose envelopes touch a
 * query geometry's envelope. AddGeometry puts each item in m_items and its bounds in m_bounds at
 * the same position, then files that position under every grid cell the envelope covers. A query
 * walks the cells of its own envelope, rechecks the stored bounds and collects positions. CellsOf
 * supplies the cell keys to both sides, so they always agree on the grid.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Grid index of items by their envelopes: finds the items whose envelopes touch a geometry's
    /// envelope. The cells are squares of the grid size in map units.
    /// </summary>
    public class SimpleSpatialIndex<T> where T : IExtentProvider
    {
        private const double DEFAULT_GRID_SIZE = 100d;

        private readonly double m_gridSize;
        /// <summary>
        /// Maps a cell key to the positions in m_items of the items whose envelopes reach into that
        /// cell; an item is listed under every cell it covers.
        /// </summary>
        private readonly Dictionary<long, List<int>> m_cells = new Dictionary<long, List<int>>();
        private readonly List<T> m_items = new List<T>();
        private readonly List<double[]> m_bounds = new List<double[]>();

        public SimpleSpatialIndex()
            : this(DEFAULT_GRID_SIZE)
        {
        }

        public SimpleSpatialIndex(double gridSize)
        {
            if (gridSize <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(gridSize));
            }
            m_gridSize = gridSize;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Adds the item under its envelope; an item without envelope is not indexed.
        /// </summary>
        public void AddGeometry(T item)
        {
            IEnvelope envelope = item.Envelope;
            if (envelope == null || envelope.IsEmpty)
            {
                return;
            }
            // The position is taken before Add, so it is the item's index in both m_items and
            // m_bounds.
            int index = m_items.Count;
            m_items.Add(item);
            m_bounds.Add(new[] { envelope.XMin, envelope.YMin, envelope.XMax, envelope.YMax });
            foreach (long cell in CellsOf(envelope.XMin, envelope.YMin, envelope.XMax, envelope.YMax))
            {
                List<int> members;
                if (!m_cells.TryGetValue(cell, out members))
                {
                    m_cells[cell] = members = new List<int>();
                }
                members.Add(index);
            }
        }

        /// <summary>
        /// The items whose envelopes touch the geometry's envelope, each once, in the order added.
        /// </summary>
        public List<T> GetPotentiallyIntersectingGeometries(IGeometry geometry)
        {
            var result = new List<T>();
            if (geometry == null || geometry.IsEmpty)
            {
                return result;
            }
            IEnvelope envelope = geometry.Envelope;
            double xMin = envelope.XMin, yMin = envelope.YMin, xMax = envelope.XMax, yMax = envelope.YMax;
            // An item spanning several query cells is met once per cell; the set keeps one copy
            // and, iterating in ascending index order, yields items in the order they were added.
            var found = new SortedSet<int>();
            foreach (long cell in CellsOf(xMin, yMin, xMax, yMax))
            {
                List<int> members;
                if (!m_cells.TryGetValue(cell, out members))
                {
                    continue;
                }
                foreach (int index in members)
                {
                    double[] b = m_bounds[index];
                    // Inclusive test on [xMin, yMin, xMax, yMax], so envelopes sharing only an
                    // edge or corner count as touching; sharing a cell is not enough on its own.
                    if (b[2] >= xMin && b[0] <= xMax && b[3] >= yMin && b[1] <= yMax)
                    {
                        found.Add(index);
                    }
                }
            }
            foreach (int index in found)
            {
                result.Add(m_items[index]);
            }
            return result;
        }

        private IEnumerable<long> CellsOf(double xMin, double yMin, double xMax, double yMax)
        {
            long column0 = (long)Math.Floor(xMin / m_gridSize), column1 = (long)Math.Floor(xMax / m_gridSize);
            long row0 = (long)Math.Floor(yMin / m_gridSize), row1 = (long)Math.Floor(yMax / m_gridSize);
            for (long column = column0; column <= column1; column++)
            {
                for (long row = row0; row <= row1; row++)
                {
                    // The column goes in the high 32 bits and the row is masked to the low 32, so
                    // a negative row doesn't spill into the column bits. With grid 100, x 150..250
                    // and y -10..30 give columns 1..2 and rows -1..0, four keys; column 1, row -1
                    // gives 0x1FFFFFFFF.
                    yield return (column << 32) ^ (row & 0xFFFFFFFFL);
                }
            }
        }
    }
}
