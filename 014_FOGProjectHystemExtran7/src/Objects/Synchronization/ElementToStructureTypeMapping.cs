/*
 * Maps an element's internal name to a HePipeStructureType. Orifice, Pump, Valve, Throttle and
 * Weir map to the value of the same name, and any other name, null included, falls back to Pipe.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class ElementToStructureTypeMapping
    {
        public HePipeStructureType GetStructureTypeForElement(IFogElement element)
        {
            // Reads the internal name through an IFogDataLayerSet cast and defers to the string
            // overload.
            return GetStructureTypeForElement(((IFogDataLayerSet)element).InternalName);
        }

        public HePipeStructureType GetStructureTypeForElement(string elementInternalName)
        {
            if (elementInternalName == "Orifice")
            {
                return HePipeStructureType.Orifice;
            }
            if (elementInternalName == "Pump")
            {
                return HePipeStructureType.Pump;
            }
            if (elementInternalName == "Valve")
            {
                return HePipeStructureType.Valve;
            }
            if (elementInternalName == "Throttle")
            {
                return HePipeStructureType.Throttle;
            }
            if (elementInternalName == "Weir")
            {
                return HePipeStructureType.Weir;
            }
            return HePipeStructureType.Pipe;
        }
    }
}
