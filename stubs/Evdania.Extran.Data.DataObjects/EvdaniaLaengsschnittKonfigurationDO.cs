// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EvdaniaLaengsschnittKonfigurationDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Drawing settings of longitudinal sections.</summary>
    public class EvdaniaLaengsschnittKonfigurationDO : ModellObjektDO
    {
        public string SchriftbandEintraege { get; set; }

        public bool SchriftbandLangeBez { get; set; }

        public bool LegendNurVerwProfile { get; set; }

        public int SchraffFarbeProfilRGB { get; set; }

        public short? SchraffFarbeProfilIdx { get; set; }

        public int? SchraffFarbeGLRGB { get; set; }

        public short? SchraffFarbeGLIdx { get; set; }

        public int? SchraffFarbeSchriftRGB { get; set; }

        public short? SchraffFarbeSchriftIdx { get; set; }

        public bool SchraffSchriftband { get; set; }

        public bool SchraffGL { get; set; }

        public bool SchraffProfil { get; set; }

        public bool SchraffWasserstandUseGLColor { get; set; }

        public bool SchraffProfilUseElemColor { get; set; }

        public int SchraffSchriftbandAlphaPcnt { get; set; }

        public int SchraffGLAlphaPcnt { get; set; }

        public int SchraffProfilAlphaPcnt { get; set; }

        public bool ZeichneAnschlusskr { get; set; }

        public double Hoehenfaktor { get; set; }

        public double Texthoehe { get; set; }

        public double TextbreitenFaktor { get; set; }

        public bool KurzeWasserstMarken { get; set; }

        public bool UseRohrSimLaenge { get; set; }

        public bool UseDEM { get; set; }

        public bool ShowAnschlSohle { get; set; }

        public bool ShowAnschlProfil { get; set; }

        public bool ShowAnschlDurchm { get; set; }

        public double AnschlFaktor { get; set; }

        public double DefaultLaengeSBW { get; set; }

        public double LaengeTextVersteckt { get; set; }

        public string Schriftart { get; set; }

        public int RL1Farbe { get; set; }

        public int RL2Farbe { get; set; }

        public int RL3Farbe { get; set; }

        public int RL4Farbe { get; set; }

        public int RLTWFarbe { get; set; }

        public EEvdaniaLaengsschnittLinientyp RL1LineType { get; set; }

        public EEvdaniaLaengsschnittLinientyp RL2LineType { get; set; }

        public EEvdaniaLaengsschnittLinientyp RL3LineType { get; set; }

        public EEvdaniaLaengsschnittLinientyp RL4LineType { get; set; }

        public EEvdaniaLaengsschnittLinientyp RLTWLineType { get; set; }

        public EEvdaniaLaengsschnittSchraffurTyp SchraffProfilPattern { get; set; }

        public EEvdaniaLaengsschnittSchraffurTyp SchraffGLPattern { get; set; }
    }
}
