/*
 * Settable data for a runoff source area type: its element, name and catchment type number, plus
 * catchment, site and edit-after-creation flags.
 */
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    public class FogRunoffSourceAreaType : IFogRunoffSourceAreaType
    {
        public int CatchmentType { get; set; }
        public FOG.Interfaces.IFogElement Element { get; set; }
        public bool IsCatchment { get; set; }
        public bool IsSite { get; set; }
        public string Name { get; set; }
        public bool EditItemAfterCreation { get; set; }
    }
}
