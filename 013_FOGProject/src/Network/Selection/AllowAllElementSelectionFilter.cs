/*
 * A selection filter that accepts everything: initialization does nothing, and IsInvalidId never
 * rejects an id.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.Selection
{
    public class AllowAllElementSelectionFilter : IFogElementSelectionFilter
    {
        public void InitializeForElement(IFogElement element)
        {
        }

        public bool IsInvalidId(string id)
        {
            return false;
        }
    }
}
