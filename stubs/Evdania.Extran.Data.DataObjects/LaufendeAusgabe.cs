// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes LaufendeAusgabe and Diagrammausgabe).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A node or link whose curve a hydrodynamic parameter set writes while it runs.</summary>
    public class LaufendeAusgabe : ModellObjektDO
    {
        /// <summary>The parameter set the output belongs to.</summary>
        public string Parametersatz { get; set; }

        /// <summary>True for a node, false for a link.</summary>
        public bool IstKnoten { get; set; }
    }

    /// <summary>A node or link whose diagram a hydrodynamic parameter set draws.</summary>
    public class Diagrammausgabe : ModellObjektDO
    {
        /// <summary>The parameter set the output belongs to.</summary>
        public string Parametersatz { get; set; }

        /// <summary>True for a node, false for a link.</summary>
        public bool IstKnoten { get; set; }
    }
}
