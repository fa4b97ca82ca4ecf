/*
 * Short codes 1 to 3 with matching EnumMember strings; default(He7SimulationType) is 0, which
 * names no member.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    // @!besonderes Format => Type = {1=>HYSTEM, 2=>EXTRAN, 3=>ZEBEV}
    public enum He7SimulationType : short
    {
        [EnumMember(Value = "1")]
        Hystem = 1,

        [EnumMember(Value = "2")]
        Extran,

        [EnumMember(Value = "3")]
        Zebev,
    }
}
