// Stands in for the maker's library Evdania.HE_Editor.Core (its table dialogs for profiles, open channels, measurement data and longitudinal section settings).
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    /// <summary>The special cross sections of the model.</summary>
    public class FrmProfil : FrmEditorBasis<SonderprofilDO>
    {
        public FrmProfil()
        {
            Text = "Sonderprofile";
        }
    }

    /// <summary>The open channel cross sections of the model.</summary>
    public class FrmGerinne : FrmEditorBasis<OffenesSonderprofilDO>
    {
        public FrmGerinne()
        {
            Text = "Gerinne";
        }
    }

    /// <summary>The measurement data series of the model.</summary>
    public class FrmMessdaten : FrmEditorBasis<MessdatenDO>
    {
        public FrmMessdaten()
        {
            Text = "Messdaten";
        }

        /// <summary>Gives the node and link selected in the network view.</summary>
        public INetzansichtSelectedNodeAndLink NetzansichtSelector { get; set; }
    }

    /// <summary>The drawing settings of longitudinal sections.</summary>
    public class FrmEvdaniaLaengsschnittConfiguration : FrmEditorBasis<EvdaniaLaengsschnittKonfigurationDO>
    {
        public FrmEvdaniaLaengsschnittConfiguration()
        {
            Text = "Längsschnitt-Konfiguration";
        }
    }
}
