/*
 * Two short codes, Overflow 0 and Flooding 1, each serialized through EnumMember as the text of
 * its number.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7LangzeitEvidenceIsybau2006 : short
    {
        [EnumMember(Value = "0")]
        Overflow,

        [EnumMember(Value = "1")]
        Flooding,
    }
}
