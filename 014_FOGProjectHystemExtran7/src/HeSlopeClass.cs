/*
 * Five slope classes as short codes 1 to 5 with matching EnumMember strings; 0 is not a member, so
 * a default value names no class.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    public enum HeSlopeClass : short
    {
        [EnumMember(Value = "1")]
        First = 1,

        [EnumMember(Value = "2")]
        Second,

        [EnumMember(Value = "3")]
        Third,

        [EnumMember(Value = "4")]
        Fourth,

        [EnumMember(Value = "5")]
        Fifth,
    }
}
