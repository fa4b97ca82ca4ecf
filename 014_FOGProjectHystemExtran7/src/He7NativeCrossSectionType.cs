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
    }
}
