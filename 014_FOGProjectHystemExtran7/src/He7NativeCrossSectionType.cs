namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /* @!besonderes Format => Profiltyp = {0=>Kreis, 1=>Ei, 2=>Maul} */
    internal enum He7NativeCrossSectionType : short
    {
        [EnumMember(Value = "0")]
        Circle,

        [EnumMember(Value = "1")]
        Egg,

        [EnumMember(Value = "2")]
        Horseshoe,

        // The names of the egg (W:H = 2:3) and DIN horseshoe (W:H = 2:1.5) shapes.
        Egg_WH_23 = Egg,
        HorseShoeDin_WH_215 = Horseshoe,
    }
}
