/*
 * Three modes as short codes 0 to 2 with matching EnumMember strings; Constant is 0 and so the
 * default.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7RunoffPollutantMode : short
    {
        [EnumMember(Value = "0")]
        Constant,

        [EnumMember(Value = "1")]
        Variable,

        [EnumMember(Value = "2")]
        Custom,
    }
}
