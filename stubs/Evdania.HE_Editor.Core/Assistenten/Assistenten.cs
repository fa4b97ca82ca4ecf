// Stands in for the maker's library Evdania.HE_Editor.Core (the assistants of its namespace Assistenten).
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>The catchments of the model, split along the network.</summary>
    public class FrmSubGraphAssistent : FrmAssistentBasis<EinzugsgebietDO>
    {
        public FrmSubGraphAssistent(ExtranSystem system) : base(system, "Einzugsgebiete")
        {
        }

        /// <summary>True when the host program opens the assistant on a model it exported.</summary>
        public bool RunFromFog { get; set; }
    }

    /// <summary>The risk classes of flooding.</summary>
    public class FrmRisikoklassenAssistent : FrmAssistentBasis<RisikoklasseDO>
    {
        public FrmRisikoklassenAssistent(ExtranSystem system) : base(system, "Risikoklassen")
        {
        }
    }

    /// <summary>The point sources.</summary>
    public class FrmEinleiterAssistent : FrmAssistentBasis<EinzeleinleiterDO>
    {
        public FrmEinleiterAssistent(EvdaniaSystem system) : base(system, "Einzeleinleiter")
        {
        }
    }
}
