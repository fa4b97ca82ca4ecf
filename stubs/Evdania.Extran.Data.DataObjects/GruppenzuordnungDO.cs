// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class GruppenzuordnungDO).
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Assigns one model element to a group.</summary>
    public class GruppenzuordnungDO : ModellObjektDO
    {
        /// <summary>Looks the referenced element up in the model by its class name and name.</summary>
        public void CheckElementRef()
        {
            ElementRef = EvdaniaSystem?.GetEnum<ModellObjektDO>(e => e.GetClassName() == Elementtyp && e.Name == Element).FirstOrDefault();
        }

        public ModellObjektDO ElementRef { get; set; }

        public string Element { get; set; }

        public string Elementtyp { get; set; }

        public string Gruppe { get; set; }

        public string ElementtypDisplay { get; set; }
    }
}
