/*
 * Two short codes, Sanitary 1 and Storm 2, with matching EnumMember strings; 0 names no member.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7PointRunoffSourceType : short
    {
        [EnumMember(Value = "1")]
        Sanitary = 1,

        [EnumMember(Value = "2")]
        Storm,
    }
}
