namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The numeric values run 0, 1, 2 in declaration order, but the written codes are negative and
    /// not in order, so the two never match. Never convert a member by casting; go through its
    /// EnumMember value.
    /// </summary>
    public enum HeMaterialType : short
    {
        /* @!besonderes Format => Rohrmaterial = {
            AZ	=> Asbestzement,
            B	=> Beton,
            BS	=> Beton armiert,
            CNS	=> Chromnickelstahl,
            EIS	=> eisern,
            FZ	=> Faser-Zement,
            GFK	=> GFK,
            GG	=> Graugus,
            GGG	=> duktiles Gussrohr,
            KST	=> Kunststoff,
            MA	=> Mantelbeton,
            O	=> Ohne,
            OB	=> Ovalbeton gross,
            P	=> plastisch,
            PC	=> hochdruckgepresster Beton,
            PCC	=> PCC-Rohre,
            PE	=> Polyäthylen,
            PEHD	=> PEHD-Rohr,
            PH	=> Profilpresshochstegrohr,
            PHB	=> Profilpresshochstegrohr mit Beton,
            PP	=> Polypropylen,
            PVC	=> PVC,
            PVCU	=> PVCU,
            SFB	=> Schleuderformbeton,
            SPB	=> Spannbeton,
            SB	=> Stahlbeton,
            ST	=> Steinzeug,
            STZ	=> Steinzeug mit Zementauskleidung,
            SZB	=> Bimssteinfilterbeton,
            W	=> Holzrohr,
            ZG	=> glasiertes Zementrohr (stangenglasiert)} */
        [EnumMember(Value = "-1")]
        AZ = 0,

        [EnumMember(Value = "-4")]
        B,

        [EnumMember(Value = "-5")]
        BS,

        [EnumMember(Value = "-23")]
        CNS,

        [EnumMember(Value = "-32")]
        EIS,

        [EnumMember(Value = "-7")]
        FZ,

        [EnumMember(Value = "-34")]
        GFK,

        [EnumMember(Value = "-8")]
        GG,

        [EnumMember(Value = "-33")]
        GGG,

        [EnumMember(Value = "-9")]
        KST,

        [EnumMember(Value = "-11")]
        MA,

        [EnumMember(Value = "-13")]
        OB,

        [EnumMember(Value = "-14")]
        P,

        [EnumMember(Value = "-15")]
        PC,

        [EnumMember(Value = "-16")]
        PCC,

        [EnumMember(Value = "-17")]
        PE,

        [EnumMember(Value = "-18")]
        PEHD,

        [EnumMember(Value = "-19")]
        PH,

        [EnumMember(Value = "-20")]
        PHB,

        [EnumMember(Value = "-21")]
        PP,

        [EnumMember(Value = "-22")]
        PVC,

        [EnumMember(Value = "-24")]
        PVCU,

        [EnumMember(Value = "-25")]
        SFB,

        [EnumMember(Value = "-26")]
        SPB,

        [EnumMember(Value = "-27")]
        SB,

        [EnumMember(Value = "-28")]
        ST,

        [EnumMember(Value = "-29")]
        STZ,

        [EnumMember(Value = "-30")]
        SZB,

        [EnumMember(Value = "-10")]
        W,

        [EnumMember(Value = "-35")]
        ZG,

        /// <summary>
        /// MIX and the members after it continue the implicit numbering but have no entry in the
        /// format note above.
        /// </summary>
        [EnumMember(Value = "-100")]
        MIX,

        [EnumMember(Value = "-31")]
        BOD,

        [EnumMember(Value = "-2")]
        RAS,

        [EnumMember(Value = "-12")]
        PFL,
    }
}
