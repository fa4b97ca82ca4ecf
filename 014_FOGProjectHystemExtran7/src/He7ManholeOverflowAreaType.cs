namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /* @!besonderes Format => HE=> 0=>Globalgröße, 1=>individuell; Extran => 0=>global, 1=>lokale Flächen, 2=>Überstau verhindert */
    internal enum He7ManholeOverflowAreaType : short
    {
        [EnumMember(Value = "0")]
        GlobalOverflowArea,

        [EnumMember(Value = "1")]
        LocalOverflowArea,

        [EnumMember(Value = "2")]
        NoOverflowArea,
    }
}
