/*
 * Carries an element, a selected-items-only flag and an ID list; Element is fixed at construction
 * while the other two can be set later.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    public class HeItemsForConnectionLineVisualization
    {
        public HeItemsForConnectionLineVisualization(IFogElement element)
        {
            Element = element;
        }

        public IFogElement Element { get; private set; }

        public bool UseSelectedItemsOnly { get; set; }

        public IEnumerable<string> Ids { get; set; }
    }
}
